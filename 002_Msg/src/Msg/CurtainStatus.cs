/*
 * Defines three wire messages. CurtainStatus holds a bool under field 1 and an int32 under field
 * 2. As an IMessageProcessor, it passes itself to AppBrowser.Instance.GameUpdate through Process.
 * AutoSaveRequest has no fields at all, and SlotMachineRequest holds one bool under field 1. Each
 * message follows the same cycle: ParseFrom creates a finished instance, MergeFrom reads tags
 * until the input ends, and WriteTo and SerializedSize apply identical tests to leave out
 * default-valued fields.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.FieldAccess;
using Google.ProtocolBuffers;

namespace Msg
{
  #region Messages
  public sealed class CurtainStatus : Message, IMessageProcessor {
    #region Construction
    /// <summary>
    /// A single shared instance. Its fields are public, so any holder can change them for every
    /// other user.
    /// </summary>
    static readonly CurtainStatus defaultInstance = new CurtainStatus();

    public CurtainStatus() {}

    /// <summary>
    /// Calls the empty Finish hook, while CreateEmpty returns the constructed object without it.
    /// </summary>
    public static CurtainStatus CreateInstance() {
      CurtainStatus returnMessage = new CurtainStatus();
      returnMessage.Finish();
      return returnMessage;
    }

    public static CurtainStatus CreateEmpty() {
      return new CurtainStatus();
    }

    public static CurtainStatus DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    /// <summary>
    /// The ParseFrom overloads differ only in where the input comes from. All start from a fresh
    /// instance, so fields missing from the input stay false and 0.
    /// </summary>
    public static CurtainStatus ParseFrom(byte[] data) {
      CurtainStatus returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static CurtainStatus ParseFrom(Stream input) {
      CurtainStatus returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static CurtainStatus ParseFrom(CodedInputStream input) {
      CurtainStatus returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint (the bool), and tag 16 is field 2 as a varint, (2 &lt;&lt; 3) |
    /// 0. Zero tags throw, an end-group tag returns early, and any other tag is skipped without
    /// being stored.
    /// </summary>
    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
      switch (tag) {
          case 0: {
            throw InvalidProtocolBufferException.InvalidTag();
          }
        default: {
          if (WireFormat.IsEndGroupTag(tag)) {
            return;
          }
          input.SkipField();
          break;
        }
        case 8: {
          input.ReadBool(ref IsShowCurtain);
          break;
        }
        case 16: {
          // A later occurrence of field 2 overwrites an earlier one rather than adding to it.
          input.ReadInt32(ref Rand);
          break;
        }
      }
      }
    }
    #endregion

    public bool IsShowCurtain = false;
    public int Rand = 0;

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // False is the default and is not written, so an instance holding only defaults encodes to
      // zero bytes.
      if (IsShowCurtain != false) {
        output.WriteBool(1, IsShowCurtain);
      }
      if (Rand != 0) {
        output.WriteInt32(2, Rand);
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (IsShowCurtain != false) {
        // A true bool costs 2 bytes: one tag byte and one varint byte. If Rand = 1 as well, the
        // total is 4.
        size += CodedOutputStream.ComputeBoolSize(1, IsShowCurtain);
      }
      if (Rand != 0) {
        size += CodedOutputStream.ComputeInt32Size(2, Rand);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Hands this message to GameUpdate on the AppBrowser singleton. Any resulting state change
    /// happens there, not in this class.
    /// </summary>
    public void Process() {
      AppBrowser.Instance.GameUpdate(this);
    }

  }
  #endregion

  #region Messages
  public sealed class AutoSaveRequest : Message {
    #region Construction
    static readonly AutoSaveRequest defaultInstance = new AutoSaveRequest();

    public AutoSaveRequest() {}

    public static AutoSaveRequest CreateInstance() {
      AutoSaveRequest returnMessage = new AutoSaveRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static AutoSaveRequest CreateEmpty() {
      return new AutoSaveRequest();
    }

    public static AutoSaveRequest DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    public static AutoSaveRequest ParseFrom(byte[] data) {
      AutoSaveRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static AutoSaveRequest ParseFrom(Stream input) {
      AutoSaveRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static AutoSaveRequest ParseFrom(CodedInputStream input) {
      AutoSaveRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// With no known fields, every tag that is neither zero nor end-group is skipped, so the parsed
    /// object takes nothing from the input. The if/else chain follows the same order of checks as
    /// the switch in the other messages.
    /// </summary>
    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
      if(tag == 0) { 
        throw InvalidProtocolBufferException.InvalidTag();
      } else if(WireFormat.IsEndGroupTag(tag)) {
        return;
      } else {
          input.SkipField();
      }}    }
    #endregion

    /// <summary>
    /// Writes nothing, which matches the zero size reported below.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
    }

    /// <summary>
    /// Always 0, because the message has no fields.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

  }
  #endregion

  #region Messages
  public sealed class SlotMachineRequest : Message {
    #region Construction
    static readonly SlotMachineRequest defaultInstance = new SlotMachineRequest();

    public SlotMachineRequest() {}

    public static SlotMachineRequest CreateInstance() {
      SlotMachineRequest returnMessage = new SlotMachineRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static SlotMachineRequest CreateEmpty() {
      return new SlotMachineRequest();
    }

    public static SlotMachineRequest DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    public static SlotMachineRequest ParseFrom(byte[] data) {
      SlotMachineRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static SlotMachineRequest ParseFrom(Stream input) {
      SlotMachineRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static SlotMachineRequest ParseFrom(CodedInputStream input) {
      SlotMachineRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint and fills SlotMachineKeepLever. Any other tag takes the same
    /// reject, stop or skip path used elsewhere in this file.
    /// </summary>
    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
      switch (tag) {
          case 0: {
            throw InvalidProtocolBufferException.InvalidTag();
          }
        default: {
          if (WireFormat.IsEndGroupTag(tag)) {
            return;
          }
          input.SkipField();
          break;
        }
        case 8: {
          input.ReadBool(ref SlotMachineKeepLever);
          break;
        }
      }
      }
    }
    #endregion

    public bool SlotMachineKeepLever = false;

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Only true is sent. False, the default, is left out, and the size calculation below applies
      // the same test.
      if (SlotMachineKeepLever != false) {
        output.WriteBool(1, SlotMachineKeepLever);
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (SlotMachineKeepLever != false) {
        size += CodedOutputStream.ComputeBoolSize(1, SlotMachineKeepLever);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

  }
  #endregion

}
