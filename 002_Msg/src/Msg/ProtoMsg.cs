/*
 * Defines protocol buffer message types on the Google.ProtocolBuffers runtime. Public fields hold
 * the values, MergeFrom decodes wire tags into them, WriteTo encodes them, and SerializedSize
 * predicts the encoded byte count. Two container types each hold five nested sub-messages, and the
 * rest are flat records of booleans and 32-bit integers, one of them with a repeated vector list.
 * Every ParseFrom builds a fresh instance through CreateInstance and then merges into it, so
 * parsing never touches the shared DefaultInstance. WriteTo and SerializedSize must include
 * exactly the same fields, or a size computed from SerializedSize will not match the bytes
 * actually written.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Target C#

namespace Msg
{
  #region Messages

  /// <summary>
  /// Container message with five nested sub-messages at field numbers 1 to 5 and no scalar fields
  /// of its own, so its encoding is only the concatenated, length-prefixed sub-messages.
  /// </summary>
  public sealed class SaibanManager : pb::Message
  {
    /// <summary>
    /// Each nested field starts as a fresh instance, so WriteTo emits all five even when they carry
    /// no data, and MergeFrom reads into these existing objects.
    /// </summary>
    public global::Msg.SaibanGiron SaibanGiron = new SaibanGiron();

    public global::Msg.CriminalSelect CriminalSelect = new CriminalSelect();

    public global::Msg.SaibanHanron SaibanHanron = new SaibanHanron();

    public global::Msg.SaibanSpotSelect SaibanSpotSelect = new SaibanSpotSelect();

    public global::Msg.SaibanScrum SaibanScrum = new SaibanScrum();

    #region Constructors

    public SaibanManager() { }

    /// <summary>
    /// Runs Finish after construction. Finish is empty here, so the result matches CreateEmpty, but
    /// ParseFrom uses this path, so any setup later placed in Finish also reaches parsed messages.
    /// </summary>
    public static SaibanManager CreateInstance()
    {
        SaibanManager g = new SaibanManager();
        g.Finish();
        return g;
    }

    /// <summary>
    /// Returns a bare instance without calling Finish; while Finish stays empty, this call is the
    /// only difference between the two factories.
    /// </summary>
    public static SaibanManager CreateEmpty()
    {
        return new SaibanManager();
    }

    #endregion Constructors

    /// <summary>
    /// A single instance shared by every caller; its fields are public and mutable, so writing to
    /// them changes what every later DefaultInstance reader sees.
    /// </summary>
    private static readonly SaibanManager defaultInstance = new SaibanManager();
    public static SaibanManager DefaultInstance
    {
      get { return defaultInstance; }
    }

    /// <summary>
    /// Both hooks are empty overrides of the base class; Finish is the one that CreateInstance
    /// invokes.
    /// </summary>
    public override void Init() { }
    public override void Finish() { }

    /// <summary>
    /// Relies on the base class's byte-array MergeFrom overload; the Stream and CodedInputStream
    /// overloads below follow the same create-then-merge pattern.
    /// </summary>
    public static SaibanManager ParseFrom(byte[] data)
    {
      SaibanManager g = CreateInstance();
      g.MergeFrom(data);
      return g;
    }
    public static SaibanManager ParseFrom(global::System.IO.Stream input)
    {
      SaibanManager g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }
    public static SaibanManager ParseFrom(pb::CodedInputStream input)
    {
      SaibanManager g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }

    /// <summary>
    /// Reads tags until ReadTag returns false and dispatches on the whole tag value, which is the
    /// field number shifted left three bits ORed with the wire type. Fields are only overwritten
    /// when present in the input, so merging into a used instance keeps earlier values for absent
    /// fields.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input)
    {
      uint tag = 0;
      while (input.ReadTag(ref tag))
      {
        switch (tag)
        {
          // Field number 0 is not valid in the protocol buffer format, so a zero tag marks corrupt
          // input and aborts the parse.
          case 0:
              throw pb::InvalidProtocolBufferException.InvalidTag();
          // The default label sits before the specific cases, but C# matches by value rather than
          // position, so it handles only unrecognised tags. Skipped fields are not stored
          // anywhere, so re-encoding this object drops them.
          default:
          {
            // An end-group tag closes the enclosing group, so decoding of this message stops here
            // and the caller continues from after that tag.
            if (pb::WireFormat.IsEndGroupTag(tag))
            {
              return;
            }
            input.SkipField();
            break;
          }
          // Tag 10 is field 1 with wire type 2 (length-delimited); for example, the bytes 0A 00
          // decode as an empty SaibanGiron.
          case 10:
          {
            // Reads into the instance the field already holds rather than assigning a new one, so
            // the object created by the field initializer is reused.
            input.ReadMessage(this.SaibanGiron);
            break;
          }
          case 18:
          {
            input.ReadMessage(this.CriminalSelect);
            break;
          }
          case 26:
          {
            input.ReadMessage(this.SaibanHanron);
            break;
          }
          case 34:
          {
            input.ReadMessage(this.SaibanSpotSelect);
            break;
          }
          case 42:
          {
            input.ReadMessage(this.SaibanScrum);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Writes in ascending field-number order. The null checks let a caller omit a sub-message by
    /// setting its field to null, because the initializers otherwise make all five present.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (this.SaibanGiron != null)
      {
        output.WriteMessage(1, this.SaibanGiron);
      }
      if (this.CriminalSelect != null)
      {
        output.WriteMessage(2, this.CriminalSelect);
      }
      if (this.SaibanHanron != null)
      {
        output.WriteMessage(3, this.SaibanHanron);
      }
      if (this.SaibanSpotSelect != null)
      {
        output.WriteMessage(4, this.SaibanSpotSelect);
      }
      if (this.SaibanScrum != null)
      {
        output.WriteMessage(5, this.SaibanScrum);
      }
    }

    /// <summary>
    /// Must mirror WriteTo term for term. With all five sub-messages empty, each costs one tag byte
    /// plus a one-byte zero length, so the total is 5 × 2 = 10.
    /// </summary>
    public override int SerializedSize
    {
      get
      {
        int size = 0;
        if (this.SaibanGiron != null)
        {
          size += pb::CodedOutputStream.ComputeMessageSize(1, this.SaibanGiron);
        }
        if (this.CriminalSelect != null)
        {
          size += pb::CodedOutputStream.ComputeMessageSize(2, this.CriminalSelect);
        }
        if (this.SaibanHanron != null)
        {
          size += pb::CodedOutputStream.ComputeMessageSize(3, this.SaibanHanron);
        }
        if (this.SaibanSpotSelect != null)
        {
          size += pb::CodedOutputStream.ComputeMessageSize(4, this.SaibanSpotSelect);
        }
        if (this.SaibanScrum != null)
        {
          size += pb::CodedOutputStream.ComputeMessageSize(5, this.SaibanScrum);
        }
        return size;
      }
    }
  }

  /// <summary>
  /// Flat request holding one int32, three booleans and a repeated DrsVector2 list. Field numbers
  /// run from 1 to 5, with the list at number 2.
  /// </summary>
  public sealed class SaibanGironRequest : pb::Message
  {
    /// <summary>
    /// Encoded as a plain int32 varint, so a negative value costs ten bytes after the tag; zero is
    /// treated as absent and not written.
    /// </summary>
    public int SelectedKotodama;

    public bool IsVRonpa;

    public bool OpenKotodama_L;

    public bool CloseKotodama_L;

    /// <summary>
    /// Initialized empty so that WriteTo and SerializedSize can iterate it directly; MergeFrom
    /// recreates it if a caller has set it to null.
    /// </summary>
    public scg::List<global::Msg.DrsVector2> SilencerPoints = new scg::List<global::Msg.DrsVector2>();

    #region Constructors

    public SaibanGironRequest() { }

    public static SaibanGironRequest CreateInstance()
    {
        SaibanGironRequest g = new SaibanGironRequest();
        g.Finish();
        return g;
    }

    public static SaibanGironRequest CreateEmpty()
    {
        return new SaibanGironRequest();
    }

    #endregion Constructors

    private static readonly SaibanGironRequest defaultInstance = new SaibanGironRequest();
    public static SaibanGironRequest DefaultInstance
    {
      get { return defaultInstance; }
    }

    public override void Init() { }
    public override void Finish() { }

    public static SaibanGironRequest ParseFrom(byte[] data)
    {
      SaibanGironRequest g = CreateInstance();
      g.MergeFrom(data);
      return g;
    }
    public static SaibanGironRequest ParseFrom(global::System.IO.Stream input)
    {
      SaibanGironRequest g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }
    public static SaibanGironRequest ParseFrom(pb::CodedInputStream input)
    {
      SaibanGironRequest g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }

    /// <summary>
    /// Tags arrive in any order; the cases match field numbers 1, 2, 3, 4 and 5 as 8, 18, 24, 32
    /// and 40.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input)
    {
      uint tag = 0;
      while (input.ReadTag(ref tag))
      {
        switch (tag)
        {
          case 0:
              throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
          {
            if (pb::WireFormat.IsEndGroupTag(tag))
            {
              return;
            }
            input.SkipField();
            break;
          }
          // Tag 8 is field 1 with the varint wire type.
          case 8:
          {
            input.ReadInt32(ref SelectedKotodama);
            break;
          }
          // Tag 18 is field 2, length-delimited; each occurrence in the input carries one
          // DrsVector2 element.
          case 18:
          {
            // Covers a list set to null by a caller, since ReadMessageArray needs a list to fill.
            if(SilencerPoints == null)
            {
                SilencerPoints = new scg::List<global::Msg.DrsVector2>();
            }
            // Passes the received tag and the CreateInstance factory for new elements. The
            // existing list object is passed rather than replaced, so elements it already holds
            // stay in it.
            input.ReadMessageArray<global::Msg.DrsVector2>(tag, SilencerPoints, global::Msg.DrsVector2.CreateInstance);
            break;
          }
          // Tag 24 is field 3; tags 32 and 40 below are fields 4 and 5, all booleans using the
          // varint wire type.
          case 24:
          {
            input.ReadBool(ref IsVRonpa);
            break;
          }
          case 32:
          {
            input.ReadBool(ref OpenKotodama_L);
            break;
          }
          case 40:
          {
            input.ReadBool(ref CloseKotodama_L);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output)
    {
      // Zero is skipped, so a reader sees SelectedKotodama as 0 whether it was sent as 0 or
      // omitted.
      if (SelectedKotodama != 0)
      {
        output.WriteInt32(1, SelectedKotodama);
      }
      // An empty list writes nothing, so a null list and an empty list produce the same bytes.
      if (SilencerPoints != null)
      {
        output.WriteMessageArray<global::Msg.DrsVector2>(2, SilencerPoints);
      }
      // Only true values are written. Because false is never encoded, merging this message into
      // another cannot turn a true field there back to false.
      if (IsVRonpa != false)
      {
        output.WriteBool(3, IsVRonpa);
      }
      if (OpenKotodama_L != false)
      {
        output.WriteBool(4, OpenKotodama_L);
      }
      if (CloseKotodama_L != false)
      {
        output.WriteBool(5, CloseKotodama_L);
      }
    }

    public override int SerializedSize
    {
      get
      {
        int size = 0;
        if (SelectedKotodama != 0)
        {
          size += pb::CodedOutputStream.ComputeInt32Size(1, SelectedKotodama);
        }
        if (SilencerPoints != null)
        {
          // Each element is a separate length-delimited record with its own tag, which is the
          // unpacked form that case 18 reads. An element whose own size is 4 adds 1 tag byte + 1
          // length byte + 4 = 6.
          foreach (global::Msg.DrsVector2 element in SilencerPoints)
          {
            size += pb::CodedOutputStream.ComputeMessageSize(2, element);
          }
        }
        if (IsVRonpa != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(3, IsVRonpa);
        }
        if (OpenKotodama_L != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(4, OpenKotodama_L);
        }
        if (CloseKotodama_L != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(5, CloseKotodama_L);
        }
        return size;
      }
    }
  }

  /// <summary>
  /// Seven boolean flags at field numbers 1 to 7, each encoded only when true, plus one derived
  /// property that groups five of them.
  /// </summary>
  public sealed class ControlPad : pb::Message
  {
    public bool Cancel;

    public bool Backlog;

    public bool TalkAuto;

    public bool TalkWindow;

    public bool Help;

    public bool RoomReset;

    public bool ProgWorldWalk;

    #region Constructors

    public ControlPad() { }

    public static ControlPad CreateInstance()
    {
        ControlPad g = new ControlPad();
        g.Finish();
        return g;
    }

    public static ControlPad CreateEmpty()
    {
        return new ControlPad();
    }

    #endregion Constructors

    /// <summary>
    /// Not serialized; it is recomputed from the current flags on each read. It is true if any of
    /// Backlog, TalkAuto, TalkWindow, Help or RoomReset is set. Cancel and ProgWorldWalk do not
    /// count, so a pad with only Cancel set yields false.
    /// </summary>
    public bool EnableLauncher
    {
      get { return (Backlog || TalkAuto || TalkWindow || Help || (RoomReset)); }
    }
    private static readonly ControlPad defaultInstance = new ControlPad();
    public static ControlPad DefaultInstance
    {
      get { return defaultInstance; }
    }

    public override void Init() { }
    public override void Finish() { }

    public static ControlPad ParseFrom(byte[] data)
    {
      ControlPad g = CreateInstance();
      g.MergeFrom(data);
      return g;
    }
    public static ControlPad ParseFrom(global::System.IO.Stream input)
    {
      ControlPad g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }
    public static ControlPad ParseFrom(pb::CodedInputStream input)
    {
      ControlPad g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }

    /// <summary>
    /// For booleans the wire type is 0, so each tag is the field number times eight: 8 is field 1
    /// and 56 is field 7.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input)
    {
      uint tag = 0;
      while (input.ReadTag(ref tag))
      {
        switch (tag)
        {
          case 0:
              throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
          {
            if (pb::WireFormat.IsEndGroupTag(tag))
            {
              return;
            }
            input.SkipField();
            break;
          }
          case 8:
          {
            input.ReadBool(ref Cancel);
            break;
          }
          case 16:
          {
            input.ReadBool(ref Backlog);
            break;
          }
          case 24:
          {
            input.ReadBool(ref TalkAuto);
            break;
          }
          case 32:
          {
            input.ReadBool(ref TalkWindow);
            break;
          }
          case 40:
          {
            input.ReadBool(ref Help);
            break;
          }
          case 48:
          {
            input.ReadBool(ref RoomReset);
            break;
          }
          case 56:
          {
            input.ReadBool(ref ProgWorldWalk);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Flags that are false produce no bytes, so a ControlPad with nothing set encodes to an empty
    /// message.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (Cancel != false)
      {
        output.WriteBool(1, Cancel);
      }
      if (Backlog != false)
      {
        output.WriteBool(2, Backlog);
      }
      if (TalkAuto != false)
      {
        output.WriteBool(3, TalkAuto);
      }
      if (TalkWindow != false)
      {
        output.WriteBool(4, TalkWindow);
      }
      if (Help != false)
      {
        output.WriteBool(5, Help);
      }
      if (RoomReset != false)
      {
        output.WriteBool(6, RoomReset);
      }
      if (ProgWorldWalk != false)
      {
        output.WriteBool(7, ProgWorldWalk);
      }
    }

    /// <summary>
    /// Each true flag costs two bytes, one for the tag and one for the value. A pad with Backlog
    /// and Help set measures 4, and all seven set gives 14.
    /// </summary>
    public override int SerializedSize
    {
      get
      {
        int size = 0;
        if (Cancel != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(1, Cancel);
        }
        if (Backlog != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(2, Backlog);
        }
        if (TalkAuto != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(3, TalkAuto);
        }
        if (TalkWindow != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(4, TalkWindow);
        }
        if (Help != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(5, Help);
        }
        if (RoomReset != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(6, RoomReset);
        }
        if (ProgWorldWalk != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(7, ProgWorldWalk);
        }
        return size;
      }
    }
  }

  /// <summary>
  /// Sixteen boolean input flags at field numbers 1 to 16, each encoded only when true.
  /// </summary>
  public sealed class ControlPadRequest : pb::Message
  {
    public bool NonstopUsoCharge;

    public bool NonstopSilencer;

    public bool TalkMessageNext;

    public bool PadLeft;

    public bool PadRight;

    public bool PadReturn;

    public bool MiniGameBreak;

    public bool EscapeJump;

    public bool EscapeJumpHold;

    public bool EscapeAttack;

    public bool KinkoLeftTurnLeft;

    public bool KinkoLeftTurnRight;

    public bool KinkoRightTurnLeft;

    public bool KinkoRightTurnRight;

    public bool PadUp;

    public bool PadDown;

    #region Constructors

    public ControlPadRequest() { }

    public static ControlPadRequest CreateInstance()
    {
        ControlPadRequest g = new ControlPadRequest();
        g.Finish();
        return g;
    }

    public static ControlPadRequest CreateEmpty()
    {
        return new ControlPadRequest();
    }

    #endregion Constructors

    private static readonly ControlPadRequest defaultInstance = new ControlPadRequest();
    public static ControlPadRequest DefaultInstance
    {
      get { return defaultInstance; }
    }

    public override void Init() { }
    public override void Finish() { }

    public static ControlPadRequest ParseFrom(byte[] data)
    {
      ControlPadRequest g = CreateInstance();
      g.MergeFrom(data);
      return g;
    }
    public static ControlPadRequest ParseFrom(global::System.IO.Stream input)
    {
      ControlPadRequest g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }
    public static ControlPadRequest ParseFrom(pb::CodedInputStream input)
    {
      ControlPadRequest g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }

    /// <summary>
    /// Tags climb in steps of eight, from 8 for field 1 to 128 for field 16.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input)
    {
      uint tag = 0;
      while (input.ReadTag(ref tag))
      {
        switch (tag)
        {
          case 0:
              throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
          {
            if (pb::WireFormat.IsEndGroupTag(tag))
            {
              return;
            }
            input.SkipField();
            break;
          }
          case 8:
          {
            input.ReadBool(ref NonstopUsoCharge);
            break;
          }
          case 16:
          {
            input.ReadBool(ref NonstopSilencer);
            break;
          }
          case 24:
          {
            input.ReadBool(ref TalkMessageNext);
            break;
          }
          case 32:
          {
            input.ReadBool(ref PadLeft);
            break;
          }
          case 40:
          {
            input.ReadBool(ref PadRight);
            break;
          }
          case 48:
          {
            input.ReadBool(ref PadReturn);
            break;
          }
          case 56:
          {
            input.ReadBool(ref MiniGameBreak);
            break;
          }
          case 64:
          {
            input.ReadBool(ref EscapeJump);
            break;
          }
          case 72:
          {
            input.ReadBool(ref EscapeJumpHold);
            break;
          }
          case 80:
          {
            input.ReadBool(ref EscapeAttack);
            break;
          }
          case 88:
          {
            input.ReadBool(ref KinkoLeftTurnLeft);
            break;
          }
          case 96:
          {
            input.ReadBool(ref KinkoLeftTurnRight);
            break;
          }
          case 104:
          {
            input.ReadBool(ref KinkoRightTurnLeft);
            break;
          }
          case 112:
          {
            input.ReadBool(ref KinkoRightTurnRight);
            break;
          }
          case 120:
          {
            input.ReadBool(ref PadUp);
            break;
          }
          // Field 16 needs tag 128, which no longer fits in one varint byte and is written as 80
          // 01. ReadTag supplies the decoded value, so the case compares against 128.
          case 128:
          {
            input.ReadBool(ref PadDown);
            break;
          }
        }
      }
    }

    /// <summary>
    /// WriteBool is given the field number and the library forms the tag from it, so field 16 below
    /// gets its two-byte tag without special handling.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (NonstopUsoCharge != false)
      {
        output.WriteBool(1, NonstopUsoCharge);
      }
      if (NonstopSilencer != false)
      {
        output.WriteBool(2, NonstopSilencer);
      }
      if (TalkMessageNext != false)
      {
        output.WriteBool(3, TalkMessageNext);
      }
      if (PadLeft != false)
      {
        output.WriteBool(4, PadLeft);
      }
      if (PadRight != false)
      {
        output.WriteBool(5, PadRight);
      }
      if (PadReturn != false)
      {
        output.WriteBool(6, PadReturn);
      }
      if (MiniGameBreak != false)
      {
        output.WriteBool(7, MiniGameBreak);
      }
      if (EscapeJump != false)
      {
        output.WriteBool(8, EscapeJump);
      }
      if (EscapeJumpHold != false)
      {
        output.WriteBool(9, EscapeJumpHold);
      }
      if (EscapeAttack != false)
      {
        output.WriteBool(10, EscapeAttack);
      }
      if (KinkoLeftTurnLeft != false)
      {
        output.WriteBool(11, KinkoLeftTurnLeft);
      }
      if (KinkoLeftTurnRight != false)
      {
        output.WriteBool(12, KinkoLeftTurnRight);
      }
      if (KinkoRightTurnLeft != false)
      {
        output.WriteBool(13, KinkoRightTurnLeft);
      }
      if (KinkoRightTurnRight != false)
      {
        output.WriteBool(14, KinkoRightTurnRight);
      }
      if (PadUp != false)
      {
        output.WriteBool(15, PadUp);
      }
      if (PadDown != false)
      {
        output.WriteBool(16, PadDown);
      }
    }

    /// <summary>
    /// Every flag costs two bytes except PadDown, whose two-byte tag makes it three; all sixteen
    /// set gives 15 × 2 + 3 = 33.
    /// </summary>
    public override int SerializedSize
    {
      get
      {
        int size = 0;
        if (NonstopUsoCharge != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(1, NonstopUsoCharge);
        }
        if (NonstopSilencer != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(2, NonstopSilencer);
        }
        if (TalkMessageNext != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(3, TalkMessageNext);
        }
        if (PadLeft != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(4, PadLeft);
        }
        if (PadRight != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(5, PadRight);
        }
        if (PadReturn != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(6, PadReturn);
        }
        if (MiniGameBreak != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(7, MiniGameBreak);
        }
        if (EscapeJump != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(8, EscapeJump);
        }
        if (EscapeJumpHold != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(9, EscapeJumpHold);
        }
        if (EscapeAttack != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(10, EscapeAttack);
        }
        if (KinkoLeftTurnLeft != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(11, KinkoLeftTurnLeft);
        }
        if (KinkoLeftTurnRight != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(12, KinkoLeftTurnRight);
        }
        if (KinkoRightTurnLeft != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(13, KinkoRightTurnLeft);
        }
        if (KinkoRightTurnRight != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(14, KinkoRightTurnRight);
        }
        if (PadUp != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(15, PadUp);
        }
        if (PadDown != false)
        {
          size += pb::CodedOutputStream.ComputeBoolSize(16, PadDown);
        }
        return size;
      }
    }
  }

  /// <summary>
  /// Container with the same layout as SaibanManager: five nested sub-messages at fields 1 to 5,
  /// each initialized to a fresh instance and written whenever it is non-null.
  /// </summary>
  public sealed class AdvFlashManager : pb::Message
  {
    public global::Msg.AdvMessage AdvMessage = new AdvMessage();

    public global::Msg.AdvChoice AdvChoice = new AdvChoice();

    public global::Msg.AdvKinemax AdvKinemax = new AdvKinemax();

    public global::Msg.AdvTansaku AdvTansaku = new AdvTansaku();

    public global::Msg.AdvKeyitem AdvKeyitem = new AdvKeyitem();

    #region Constructors

    public AdvFlashManager() { }

    public static AdvFlashManager CreateInstance()
    {
        AdvFlashManager g = new AdvFlashManager();
        g.Finish();
        return g;
    }

    public static AdvFlashManager CreateEmpty()
    {
        return new AdvFlashManager();
    }

    #endregion Constructors

    private static readonly AdvFlashManager defaultInstance = new AdvFlashManager();
    public static AdvFlashManager DefaultInstance
    {
      get { return defaultInstance; }
    }

    public override void Init() { }
    public override void Finish() { }

    public static AdvFlashManager ParseFrom(byte[] data)
    {
      AdvFlashManager g = CreateInstance();
      g.MergeFrom(data);
      return g;
    }
    public static AdvFlashManager ParseFrom(global::System.IO.Stream input)
    {
      AdvFlashManager g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }
    public static AdvFlashManager ParseFrom(pb::CodedInputStream input)
    {
      AdvFlashManager g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }

    /// <summary>
    /// Each case hands the existing sub-message instance to ReadMessage, so a field that appears
    /// twice in the input is read into the same object both times.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input)
    {
      uint tag = 0;
      while (input.ReadTag(ref tag))
      {
        switch (tag)
        {
          case 0:
              throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
          {
            if (pb::WireFormat.IsEndGroupTag(tag))
            {
              return;
            }
            input.SkipField();
            break;
          }
          case 10:
          {
            input.ReadMessage(this.AdvMessage);
            break;
          }
          case 18:
          {
            input.ReadMessage(this.AdvChoice);
            break;
          }
          case 26:
          {
            input.ReadMessage(this.AdvKinemax);
            break;
          }
          case 34:
          {
            input.ReadMessage(this.AdvTansaku);
            break;
          }
          case 42:
          {
            input.ReadMessage(this.AdvKeyitem);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Writes follow field-number order; SerializedSize below must add the same five terms under
    /// the same null checks.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (this.AdvMessage != null)
      {
        output.WriteMessage(1, this.AdvMessage);
      }
      if (this.AdvChoice != null)
      {
        output.WriteMessage(2, this.AdvChoice);
      }
      if (this.AdvKinemax != null)
      {
        output.WriteMessage(3, this.AdvKinemax);
      }
      if (this.AdvTansaku != null)
      {
        output.WriteMessage(4, this.AdvTansaku);
      }
      if (this.AdvKeyitem != null)
      {
        output.WriteMessage(5, this.AdvKeyitem);
      }
    }

    public override int SerializedSize
    {
      get
      {
        int size = 0;
        if (this.AdvMessage != null)
        {
          size += pb::CodedOutputStream.ComputeMessageSize(1, this.AdvMessage);
        }
        if (this.AdvChoice != null)
        {
          size += pb::CodedOutputStream.ComputeMessageSize(2, this.AdvChoice);
        }
        if (this.AdvKinemax != null)
        {
          size += pb::CodedOutputStream.ComputeMessageSize(3, this.AdvKinemax);
        }
        if (this.AdvTansaku != null)
        {
          size += pb::CodedOutputStream.ComputeMessageSize(4, this.AdvTansaku);
        }
        if (this.AdvKeyitem != null)
        {
          size += pb::CodedOutputStream.ComputeMessageSize(5, this.AdvKeyitem);
        }
        return size;
      }
    }
  }

  /// <summary>
  /// Single int32 field at number 1; a new instance and one whose ChoiceSelect is 0 both encode to
  /// zero bytes.
  /// </summary>
  public sealed class AdvChoiceRequest : pb::Message
  {
    public int ChoiceSelect;

    #region Constructors

    public AdvChoiceRequest() { }

    public static AdvChoiceRequest CreateInstance()
    {
        AdvChoiceRequest g = new AdvChoiceRequest();
        g.Finish();
        return g;
    }

    public static AdvChoiceRequest CreateEmpty()
    {
        return new AdvChoiceRequest();
    }

    #endregion Constructors

    private static readonly AdvChoiceRequest defaultInstance = new AdvChoiceRequest();
    public static AdvChoiceRequest DefaultInstance
    {
      get { return defaultInstance; }
    }

    public override void Init() { }
    public override void Finish() { }

    public static AdvChoiceRequest ParseFrom(byte[] data)
    {
      AdvChoiceRequest g = CreateInstance();
      g.MergeFrom(data);
      return g;
    }
    public static AdvChoiceRequest ParseFrom(global::System.IO.Stream input)
    {
      AdvChoiceRequest g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }
    public static AdvChoiceRequest ParseFrom(pb::CodedInputStream input)
    {
      AdvChoiceRequest g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }

    /// <summary>
    /// Repeated tag-8 entries each overwrite ChoiceSelect, so the last one in the input wins.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input)
    {
      uint tag = 0;
      while (input.ReadTag(ref tag))
      {
        switch (tag)
        {
          case 0:
              throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
          {
            if (pb::WireFormat.IsEndGroupTag(tag))
            {
              return;
            }
            input.SkipField();
            break;
          }
          case 8:
          {
            input.ReadInt32(ref ChoiceSelect);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (ChoiceSelect != 0)
      {
        output.WriteInt32(1, ChoiceSelect);
      }
    }

    /// <summary>
    /// For a ChoiceSelect of 3, the size is 1 tag byte + 1 value byte = 2; values from 128 to 16383
    /// take 3 bytes in total.
    /// </summary>
    public override int SerializedSize
    {
      get
      {
        int size = 0;
        if (ChoiceSelect != 0)
        {
          size += pb::CodedOutputStream.ComputeInt32Size(1, ChoiceSelect);
        }
        return size;
      }
    }
  }

  /// <summary>
  /// Same shape as AdvChoiceRequest, with its one int32 field named KeyitemSelect, so the wire
  /// bytes of the two types are interchangeable.
  /// </summary>
  public sealed class AdvKeyitemRequest : pb::Message
  {
    public int KeyitemSelect;

    #region Constructors

    public AdvKeyitemRequest() { }

    public static AdvKeyitemRequest CreateInstance()
    {
        AdvKeyitemRequest g = new AdvKeyitemRequest();
        g.Finish();
        return g;
    }

    public static AdvKeyitemRequest CreateEmpty()
    {
        return new AdvKeyitemRequest();
    }

    #endregion Constructors

    private static readonly AdvKeyitemRequest defaultInstance = new AdvKeyitemRequest();
    public static AdvKeyitemRequest DefaultInstance
    {
      get { return defaultInstance; }
    }

    public override void Init() { }
    public override void Finish() { }

    public static AdvKeyitemRequest ParseFrom(byte[] data)
    {
      AdvKeyitemRequest g = CreateInstance();
      g.MergeFrom(data);
      return g;
    }
    public static AdvKeyitemRequest ParseFrom(global::System.IO.Stream input)
    {
      AdvKeyitemRequest g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }
    public static AdvKeyitemRequest ParseFrom(pb::CodedInputStream input)
    {
      AdvKeyitemRequest g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }

    /// <summary>
    /// Any tag other than 8 is skipped or ends the read, so bytes written for another schema parse
    /// without error and leave KeyitemSelect at its earlier value.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input)
    {
      uint tag = 0;
      while (input.ReadTag(ref tag))
      {
        switch (tag)
        {
          case 0:
              throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
          {
            if (pb::WireFormat.IsEndGroupTag(tag))
            {
              return;
            }
            input.SkipField();
            break;
          }
          case 8:
          {
            input.ReadInt32(ref KeyitemSelect);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Zero is left out, matching the check in SerializedSize, so both agree that a zero-valued
    /// request has size 0.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (KeyitemSelect != 0)
      {
        output.WriteInt32(1, KeyitemSelect);
      }
    }

    public override int SerializedSize
    {
      get
      {
        int size = 0;
        if (KeyitemSelect != 0)
        {
          size += pb::CodedOutputStream.ComputeInt32Size(1, KeyitemSelect);
        }
        return size;
      }
    }
  }

  /// <summary>
  /// Same layout as AdvChoiceRequest, one int32 at field 1, so identical bytes parse as either
  /// type.
  /// </summary>
  public sealed class TrialChoiceRequest : pb::Message
  {
    public int ChoiceSelect;

    #region Constructors

    public TrialChoiceRequest() { }

    public static TrialChoiceRequest CreateInstance()
    {
        TrialChoiceRequest g = new TrialChoiceRequest();
        g.Finish();
        return g;
    }

    public static TrialChoiceRequest CreateEmpty()
    {
        return new TrialChoiceRequest();
    }

    #endregion Constructors

    private static readonly TrialChoiceRequest defaultInstance = new TrialChoiceRequest();
    public static TrialChoiceRequest DefaultInstance
    {
      get { return defaultInstance; }
    }

    public override void Init() { }
    public override void Finish() { }

    public static TrialChoiceRequest ParseFrom(byte[] data)
    {
      TrialChoiceRequest g = CreateInstance();
      g.MergeFrom(data);
      return g;
    }
    public static TrialChoiceRequest ParseFrom(global::System.IO.Stream input)
    {
      TrialChoiceRequest g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }
    public static TrialChoiceRequest ParseFrom(pb::CodedInputStream input)
    {
      TrialChoiceRequest g = CreateInstance();
      g.MergeFrom(input);
      return g;
    }

    public override void MergeFrom(pb::CodedInputStream input)
    {
      uint tag = 0;
      while (input.ReadTag(ref tag))
      {
        switch (tag)
        {
          case 0:
              throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
          {
            if (pb::WireFormat.IsEndGroupTag(tag))
            {
              return;
            }
            input.SkipField();
            break;
          }
          case 8:
          {
            input.ReadInt32(ref ChoiceSelect);
            break;
          }
        }
      }
    }

    /// <summary>
    /// A ChoiceSelect of -1 is written as a ten-byte varint, giving 11 bytes with the tag;
    /// SerializedSize below reports the same through ComputeInt32Size.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (ChoiceSelect != 0)
      {
        output.WriteInt32(1, ChoiceSelect);
      }
    }

    public override int SerializedSize
    {
      get
      {
        int size = 0;
        if (ChoiceSelect != 0)
        {
          size += pb::CodedOutputStream.ComputeInt32Size(1, ChoiceSelect);
        }
        return size;
      }
    }
  }
  #endregion
}
#endregion Target C#
