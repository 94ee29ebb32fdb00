/*
 * Defines two messages converted to and from the protocol buffer wire format. TrialKotonoha holds
 * a Mode and embeds one TrialSword, and TrialSword holds its own Mode plus a repeated list of
 * nested Sword entries, each with a width, draw and select flags and an X/Y position. ParseFrom on
 * each type builds through CreateInstance and fills with MergeFrom, which recurses into the nested
 * messages. WriteTo and CalcSerializedSize apply matching conditions so the length prefixes of
 * nested parts agree with the bytes written. TrialSword.CurrentSelect picks the first Sword whose
 * SelectFlg is set.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using System.Linq;
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  #region Messages
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "")]
  public sealed class TrialKotonoha : pb::Message, IInputProto, IStateMachineProto {
    public TrialKotonoha.Types.Mode Mode;
    /// <summary>
    /// Created eagerly, so it is non-null by default and field 2 is written even when the sword
    /// message carries no data; assigning null omits it.
    /// </summary>
    public global::Msg.TrialSword TrialSword = new global::Msg.TrialSword();

    public TrialKotonoha() {
    }

    public static TrialKotonoha CreateInstance() {
      TrialKotonoha result = new TrialKotonoha();
      result.Finish();
      return result;
    }

    public static TrialKotonoha CreateEmpty() {
      return new TrialKotonoha();
    }

    public static TrialKotonoha DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static TrialKotonoha ParseFrom(byte[] data) {
      TrialKotonoha result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static TrialKotonoha ParseFrom(global::System.IO.Stream input) {
      TrialKotonoha result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static TrialKotonoha ParseFrom(pb::CodedInputStream input) {
      TrialKotonoha result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint and tag 18 is field 2 length-delimited ((2 &lt;&lt; 3) | 2).
    /// Tag 0 throws, unknown tags are skipped, and an end-group tag returns.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          case 8:
            input.ReadEnum<TrialKotonoha.Types.Mode>(ref Mode);
            break;
          case 18:
            // Merges into the existing TrialSword object rather than replacing it with a fresh
            // one.
            input.ReadMessage(this.TrialSword);
            break;
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != TrialKotonoha.Types.Mode.ETkmKotonohaNon) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (this.TrialSword != null) {
        output.WriteMessage(2, this.TrialSword);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != TrialKotonoha.Types.Mode.ETkmKotonohaNon) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (this.TrialSword != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, this.TrialSword);
      }
      return size;
    }

    /// <summary>
    /// Any Mode other than ETkmKotonohaNon counts as active, including the final
    /// ETkmKotonohaNonstopAllEnd (21).
    /// </summary>
    public bool IsActive => (int) Mode > 0;
    /// <summary>
    /// True only for ETkmKotonohaNonstop (15); the neighbouring init, sword in/out, end and L
    /// states return false.
    /// </summary>
    public bool IsMain => Mode == Types.Mode.ETkmKotonohaNonstop;

    private static readonly TrialKotonoha defaultInstance = new TrialKotonoha();

    #region Nested types
    public static class Types {
      public enum Mode {
        ETkmKotonohaNon = 0,
        ETkmKotonohaSelectLoad = 1,
        ETkmKotonohaSelectLoadWait = 2,
        ETkmKotonohaSelect = 3,
        ETkmKotonohaSelectEnd = 4,
        ETkmKotonohaStartLoad = 5,
        ETkmKotonohaStartLoadWait = 6,
        ETkmKotonohaStartLoadEnd = 7,
        ETkmKotonohaStartInit = 8,
        ETkmKotonohaStartWait = 9,
        ETkmKotonohaAnimInit = 10,
        ETkmKotonohaAnimWait = 11,
        ETkmKotonohaNonstopInit = 12,
        ETkmKotonohaSwordIn = 13,
        ETkmKotonohaSwordOut = 14,
        ETkmKotonohaNonstop = 15,
        ETkmKotonohaNonstopEnd = 16,
        ETkmKotonohaLaunchWait = 17,
        ETkmKotonohaLaunchEnd = 18,
        ETkmKotonohaNonstopL = 19,
        ETkmKotonohaNonstopLEnd = 20,
        ETkmKotonohaNonstopAllEnd = 21,
      }

    }
    #endregion
  }

    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "")]
  public sealed class TrialSword : pb::Message {
    public TrialSword.Types.Mode Mode;
    /// <summary>
    /// Repeated field 2; each element is a full Sword message carried with its own tag and length
    /// prefix.
    /// </summary>
    public scg::List<global::Msg.TrialSword.Types.Sword> Swords = new scg::List<global::Msg.TrialSword.Types.Sword>();

    public TrialSword() {
    }

    public static TrialSword CreateInstance() {
      TrialSword result = new TrialSword();
      result.Finish();
      return result;
    }

    public static TrialSword CreateEmpty() {
      return new TrialSword();
    }

    public static TrialSword DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static TrialSword ParseFrom(byte[] data) {
      TrialSword result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static TrialSword ParseFrom(global::System.IO.Stream input) {
      TrialSword result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static TrialSword ParseFrom(pb::CodedInputStream input) {
      TrialSword result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tag 8 is field 1 as a varint and tag 18 is field 2, one length-delimited Sword per
    /// occurrence; the other tag cases behave as in the outer message.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          case 8:
            input.ReadEnum<TrialSword.Types.Mode>(ref Mode);
            break;
          case 18:
            // Restores the list if a caller set it to null, so ReadMessageArray always receives a
            // list; Sword.CreateInstance supplies each new element.
            if (Swords == null) {
              Swords = new scg::List<global::Msg.TrialSword.Types.Sword>();
            }
            input.ReadMessageArray<global::Msg.TrialSword.Types.Sword>(tag, Swords, global::Msg.TrialSword.Types.Sword.CreateInstance);
            break;
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      // TbsLoadScpStart is the zero value and is never written, so a reader falls back to it when
      // field 1 is absent.
      if (Mode != TrialSword.Types.Mode.TbsLoadScpStart) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (Swords != null) {
        output.WriteMessageArray<global::Msg.TrialSword.Types.Sword>(2, Swords);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != TrialSword.Types.Mode.TbsLoadScpStart) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      // Adds one tagged, length-prefixed entry per Sword: three swords whose bodies are 8 bytes
      // each give 3 × (1 tag + 1 length + 8) = 30 bytes; an empty or null list adds 0.
      if (Swords != null) {
        foreach (global::Msg.TrialSword.Types.Sword element in Swords) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
      }
      return size;
    }

    #region Extensions

    /// <summary>
    /// Returns the first Sword with SelectFlg set, so if several are flagged the earliest in the
    /// list wins. LINQ First throws InvalidOperationException when none is flagged, including an
    /// empty list, and ArgumentNullException when Swords is null.
    /// </summary>
    public global::Msg.TrialSword.Types.Sword CurrentSelect {
      get => Swords.First(v => v.SelectFlg);
    }
    #endregion

    private static readonly TrialSword defaultInstance = new TrialSword();

    #region Nested types
    public static class Types {
      public sealed class Sword : pb::Message {
        /// <summary>
        /// Field 1 (tag 8), written as a varint and omitted when 0.
        /// </summary>
        public int Width;
        public bool DrawFlg;
        /// <summary>
        /// Field 3 (tag 29 = (3 &lt;&lt; 3) | 5), a fixed 32-bit float; PositonY below uses tag 37
        /// as field 4 in the same way.
        /// </summary>
        public float PositonX;
        public float PositonY;
        public bool SelectFlg;

        public Sword() {
        }

        public static Sword CreateInstance() {
          Sword result = new Sword();
          result.Finish();
          return result;
        }

        public static Sword CreateEmpty() {
          return new Sword();
        }

        public static Sword DefaultInstance {
          get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static Sword ParseFrom(byte[] data) {
          Sword result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }

        public static Sword ParseFrom(global::System.IO.Stream input) {
          Sword result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        public static Sword ParseFrom(pb::CodedInputStream input) {
          Sword result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        /// <summary>
        /// Tags 8, 16 and 40 are varint fields 1, 2 and 5; tags 29 and 37 are fields 3 and 4 with
        /// wire type 5, four fixed bytes each. A zero tag throws, unknown tags are skipped, and
        /// missing fields keep their prior values.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch (tag) {
              case 0:
                throw pb::InvalidProtocolBufferException.InvalidTag();
              default:
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              case 8:
                input.ReadInt32(ref Width);
                break;
              case 16:
                input.ReadBool(ref DrawFlg);
                break;
              case 29:
                input.ReadFloat(ref PositonX);
                break;
              case 37:
                input.ReadFloat(ref PositonY);
                break;
              case 40:
                input.ReadBool(ref SelectFlg);
                break;
            }
          }
        }
        
        public override void WriteTo(pb::CodedOutputStream output) {
          if (Width != 0) {
            output.WriteInt32(1, Width);
          }
          if (DrawFlg != false) {
            output.WriteBool(2, DrawFlg);
          }
          // A float equal to 0F is omitted; since -0F == 0F in C#, negative zero is skipped too
          // and reads back as positive zero, while NaN compares unequal and is written.
          if (PositonX != 0F) {
            output.WriteFloat(3, PositonX);
          }
          if (PositonY != 0F) {
            output.WriteFloat(4, PositonY);
          }
          if (SelectFlg != false) {
            output.WriteBool(5, SelectFlg);
          }
        }
        public override int SerializedSize {
          get {
            return CalcSerializedSize();
          }
        }

        /// <summary>
        /// Must apply the same conditions as WriteTo; a Sword with Width 300 (a 2-byte varint),
        /// PositonX set and the rest default takes 1 + 2 + 1 + 4 = 8 bytes.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Width != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(1, Width);
          }
          if (DrawFlg != false) {
            size += pb::CodedOutputStream.ComputeBoolSize(2, DrawFlg);
          }
          if (PositonX != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(3, PositonX);
          }
          if (PositonY != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(4, PositonY);
          }
          if (SelectFlg != false) {
            size += pb::CodedOutputStream.ComputeBoolSize(5, SelectFlg);
          }
          return size;
        }

        /// <summary>
        /// Shared by every caller of Sword.DefaultInstance; its public fields are writable, so
        /// changes to it are seen everywhere it is used.
        /// </summary>
        private static readonly Sword defaultInstance = new Sword();
      }

      public enum Mode {
        TbsLoadScpStart = 0,
        TbsLoadScpChk = 1,
        TbsLoadScpEnd = 2,
        TbsKtSelectIn = 3,
        TbsKtSelectWait = 4,
        TbsKtSelectUp = 5,
        TbsKtSelectDown = 6,
        TbsKtSelectOut = 7,
        TbsKtNormalIn = 8,
        TbsKtNormalWait = 9,
        TbsKtNormalSelectIn = 10,
        TbsKtNormalSelectWait = 11,
        TbsKtNormalLaunchIn = 12,
        TbsKtNormalLaunchWait = 13,
        TbsKtNormalLaunchWait2 = 14,
        TbsKtNormalLaunchEnd = 15,
        TbsKtNormalLIn = 16,
        TbsKtNormalLWait = 17,
        TbsKtNormalLOut = 18,
        TbsKtNormalStartIn = 19,
        TbsKtNormalStartWait = 20,
        TbsKtNormalStartOut = 21,
      }
    }
    #endregion
  }
  #endregion
  
}

#endregion Designer generated code
