/*
 * Holds a serializable snapshot of a state machine: its Mode and Proc step, a GironType, a
 * SilencerEnable flag and a UsoChargeCnt counter, plus read-only properties that derive flags from
 * them. WriteTo emits protobuf fields 1 to 5 only when a field differs from its zero default.
 * CalcSerializedSize applies the same tests, so the reported size matches the bytes written.
 * MergeFrom reads the fields back by wire tag, and each ParseFrom overload runs it on a new
 * instance, so anything absent from the input keeps its default.
 */
using Google.ProtocolBuffers;
using pb = global::Google.ProtocolBuffers;
using System.IO;

namespace Msg {
  /// <summary>
  /// Fields are public because MergeFrom passes them to the reader by ref, which the language
  /// allows for fields but not for properties.
  /// </summary>
  public sealed class SaibanGiron : pb::Message , IInputProto, IStateMachineProto {
    public static class Types {
            /// <summary>
            /// Enum members go on the wire as their int values, so renumbering or reordering them
            /// changes how stored data reads back; IsActive also depends on this numeric order.
            /// </summary>
            public enum Mode
            {
              ModeNon = 0,
              ModeStartNonstop = 1,
              ModeStartPanic = 2,
              ModeStartEnd = 3,
              ModeSpeak = 4,
              ModeSpeakEnd = 5,
              ModeClearNonstop = 6,
              ModeClearUso = 7,
              ModeClearPanic = 8,
              ModeClearEnd = 9,
              ModeNg = 10,
              ModeNgEnd = 11,
              ModeTimeup = 12,
              ModeTimeupEnd = 13,
              ModeDead = 14,
              ModeDeadEnd = 15,
            }
            public enum Proc
            {
              ProcNon=0,
              ProcStartNonstopInit=1,
              ProcStartNonstopFadeInWait=2,
              ProcStartNonstopCutinWait=3,
              ProcStartNonstopKotoramaStart=4,
              ProcStartNonstopKotoramaWait=5,
              ProcStartNonstopGironStart=6,
              ProcStartNonstopGironStartWait=7,
              ProcStartPanicInit=8,
              ProcStartPanicFadeInWait=9,
              ProcStartPanicCutinWait=10,
              ProcStartPanicKotoramaStart=11,
              ProcStartPanicKotoramaWait=12,
              ProcStartPanicGironStart=13,
              ProcStartPanicGironStartWait=14,
              ProcCursorMove=15,
              ProcCursorShootStart=16,
              ProcCursorShootWait=17,
              ProcCursorKotodamaStart=18,
              ProcCursorKotodamaWait=19,
              ProcCursorHitCheck=20,
              ProcCursorKotodamaEndWait=21,
              ProcCursorKotodamaLInWait=22,
              ProcCursorKotodamaL=23,
              ProcCursorKotodamaLOutWait=24,
              ProcCursorUsoChangeStart=25,
              ProcCursorUsoMove=26,
              ProcClearNonstopInit=27,
              ProcClearNonstopLoadWait=28,
              ProcClearNonstopCutinWait=29,
              ProcClearNonstopCapthreWait=30,
              ProcClearNonstopCrackWait=31,
              ProcClearNonstopCrackCaptureWait=32,
              ProcClearNonstopCrackEndWait=33,
              ProcClearNonstopBreakStartWait=34,
              ProcClearNonstopBreakWait=35,
              ProcClearUsoInit=36,
              ProcClearUsoLoadWait=37,
              ProcClearUsoCutinWait=38,
              ProcClearUsoCrackWait=39,
              ProcClearUsoCrackEndWait=40,
              ProcClearUsoBreakWait=41,
              ProcClearUsoBreakFadeWait=42,
              ProcClearPanicInit=43,
              ProcClearPanicLoadWait=44,
              ProcClearPanicCutinWait=45,
              ProcClearPanicCapthreWait=46,
              ProcClearPanicCrackWait=47,
              ProcClearPanicCrackCaptureWait=48,
              ProcClearPanicCrackEndWait=49,
              ProcClearPanicBreakStartWait=50,
              ProcClearPanicBreakWait=51,
              ProcNgInit=52,
              ProcNgKotodamaWait=53,
              ProcNgWait=54,
              ProcNgWait2=55,
              ProcTimeupInit=56,
              ProcTimeupLoadWait=57,
              ProcTimeupCutinWait=58,
              ProcTimeupFadeOutWait=59,
              ProcDeadInit=60,
              ProcDeadKotodamaWait=61,
              ProcDeadCntWait=62,
              ProcDeadWait=63,
              ProcChainBreakInterval=64,
            }
            /// <summary>
            /// SaibanGironTypeNonstop (0) is the default and is never written, so a message without
            /// field 5 reads back as Nonstop when parsed into a new instance.
            /// </summary>
            public enum GironType
            {
              SaibanGironTypeNonstop =0,
              SaibanGironTypePanic =1,
              SaibanGironTypeKokoronpa =2,
            }
          }

      public SaibanGiron.Types.Mode Mode;
      public SaibanGiron.Types.Proc Proc;
      /// <summary>
      /// True only for SaibanGironTypePanic; Nonstop and Kokoronpa both give false.
      /// </summary>
      public bool IsPanic
    {
      get { return GironType == Types.GironType.SaibanGironTypePanic; }
    }
    public bool IsPanicCutInWait
    {
      get { return Proc == Types.Proc.ProcStartPanicCutinWait; }
    }

    /// <summary>
    /// Compares numerically, so it is true for values 1 to 8, ModeStartNonstop through
    /// ModeClearPanic. For example, ModeSpeak (4) is active, while ModeNon (0), ModeClearEnd (9)
    /// and every later mode such as ModeNg (10) are not.
    /// </summary>
    public bool IsActive
    {
      get { return Mode > Types.Mode.ModeNon && Mode < Types.Mode.ModeClearEnd; }
    }

    public bool SilencerEnable;
    public int UsoChargeCnt;
    public SaibanGiron.Types.GironType GironType;
      /// <summary>
      /// True only while Mode is exactly ModeSpeak (4); ModeSpeakEnd (5) gives false.
      /// </summary>
      public bool IsMain
      {
          get { return Mode == SaibanGiron.Types.Mode.ModeSpeak; }
      }

      /// <summary>
      /// Zero and negative counts both give false.
      /// </summary>
      public bool IsUsoCharge {get { return UsoChargeCnt > 0; }}
      #region Static Constructors
      /// <summary> Constructs a new SaibanGiron instance, initialized with the default values </summary>
      public static SaibanGiron CreateInstance()
      {
          // Finish has an empty body, so this returns the same all-default object as CreateEmpty;
          // every ParseFrom overload starts here.
          SaibanGiron message = new SaibanGiron();
          message.Finish();
          return message;
      }
      public static SaibanGiron CreateEmpty()
      {
          return new SaibanGiron();
      }
      #endregion

      #region Static Fields
      /// <summary>
      /// One object shared by every caller; its fields are public, so a change made through
      /// DefaultInstance is seen by all its other readers.
      /// </summary>
      private static readonly SaibanGiron defaultInstance = new SaibanGiron();
      /// <summary> The default instance of SaibanGiron </summary>
      public static SaibanGiron DefaultInstance
      {
          get { return defaultInstance; }
      }
    
    #endregion

    #region Initialising and Finishing
    public override void Init()
    {
    }

    public override void Finish()
    {
              
    }


    #endregion

    public static SaibanGiron ParseFrom( byte[] data )
    {
        SaibanGiron result = CreateInstance();
        result.MergeFrom(data);
        return result;
    }

    public static SaibanGiron ParseFrom( System.IO.Stream input )
    {
        SaibanGiron result = CreateInstance();
        result.MergeFrom(input);
        return result;
    }

    public static SaibanGiron ParseFrom( pb::CodedInputStream input )
    {
        SaibanGiron result = CreateInstance();
        result.MergeFrom(input);
        return result;
    }

    #region MergeFromCodedInputStream
    /// <summary>
    /// Reads tags until the input ends or an end-group tag appears. A protobuf tag is the field
    /// number shifted left three bits plus the wire type, so 8 = 1 &lt;&lt; 3 | 0 is field 1 as a
    /// varint and 40 is field 5. A field that occurs twice keeps its later value.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input)
    {
        uint tag;
        while (input.ReadTag(out tag)) {
            switch (tag) {
                // Field number 0 is not valid protobuf, so a zero tag aborts the merge; fields
                // read before it stay set on this object.
                case 0:
                    { 
                        throw pb::InvalidProtocolBufferException.InvalidTag();
                    }
                default:
                    {
                        // An end-group tag closes this message when it is embedded as a group. Any
                        // other unknown tag is skipped and not stored, so re-serializing drops it.
                        if (pb::WireFormat.IsEndGroupTag(tag))
                        {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
                case 8:
                    {
                        input.ReadEnum (ref Mode);
                        break;
                    }
                case 16:
                    {
                        input.ReadEnum (ref Proc);
                        break;
                    }
                case 24:
                    {
                        input.ReadBool (ref SilencerEnable);
                        break;
                    }
                case 32:
                    {
                        input.ReadInt32( ref UsoChargeCnt);
                        break;
                    }
                case 40:
                    {
                        input.ReadEnum (ref GironType);
                        break;
                    }
            }
        }
    }
    #endregion
    #region WriteToCodedOutputStream
    /// <summary>
    /// Example: Mode ModeSpeak and Proc ProcCursorMove, with every other field at its default,
    /// writes only tags 8 and 16 with their values. SilencerEnable false, UsoChargeCnt 0 and
    /// GironType Nonstop are skipped.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (Mode != global::Msg.SaibanGiron.Types.Mode.ModeNon) {
          output.WriteEnum(1, (int) Mode, Mode);
      }
      if (Proc != global::Msg.SaibanGiron.Types.Proc.ProcNon) {
          output.WriteEnum(2, (int) Proc, Proc);
      }
      if (SilencerEnable) {
          output.WriteBool(3, SilencerEnable);
      }
      if (UsoChargeCnt != 0) {
          // A negative count is still written; as a protobuf int32 it is sign-extended and takes
          // ten varint bytes.
          output.WriteInt32(4, UsoChargeCnt);
      }
      if (GironType != global::Msg.SaibanGiron.Types.GironType.SaibanGironTypeNonstop) {
          output.WriteEnum(5, (int) GironType, GironType);
      }
    }
    #endregion

    #region Size and hash
    public override int SerializedSize{
        get
        {
            return CalcSerializedSize();
        }
    }

    /// <summary>
    /// Must test exactly what WriteTo tests; changing one without the other makes the size disagree
    /// with the output. Example: only Mode = ModeSpeak (4) gives one tag byte plus one value byte,
    /// so 2.
    /// </summary>
    private int CalcSerializedSize() {
        int size = 0;
            if (Mode != global::Msg.SaibanGiron.Types.Mode.ModeNon) {
                size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
            }
            if (Proc != global::Msg.SaibanGiron.Types.Proc.ProcNon) {
                size += pb::CodedOutputStream.ComputeEnumSize(2, (int) Proc);
            }
            if (SilencerEnable) {
                size += pb::CodedOutputStream.ComputeBoolSize(3, SilencerEnable);
            }
            if (UsoChargeCnt != 0) {
                size += pb::CodedOutputStream.ComputeInt32Size(4, UsoChargeCnt);
            }
            if (GironType != global::Msg.SaibanGiron.Types.GironType.SaibanGironTypeNonstop) {
                size += pb::CodedOutputStream.ComputeEnumSize(5, (int) GironType);
            }
          return size;
      }
    #endregion
  }

}
