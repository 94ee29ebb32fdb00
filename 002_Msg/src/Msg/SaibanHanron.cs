/*
 * Carries two enum values, a Mode and a finer-grained Proc step, and converts them to and from the
 * protocol buffer wire format. ParseFrom creates an instance through CreateInstance and fills it
 * with MergeFrom. WriteTo and CalcSerializedSize skip either field when it holds its zero value
 * (ModeNon, ProcNon), so a message with both at zero serializes to zero bytes. IsActive reads only
 * Mode.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
namespace Msg {
  #region Messages
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "")]
  public sealed class SaibanHanron : pb::Message, IStateMachineProto {
    /// <summary>
    /// Field 1 on the wire (tag 8); ModeNon is the zero value and is never written.
    /// </summary>
    public SaibanHanron.Types.Mode Mode;
    /// <summary>
    /// Field 2 on the wire (tag 16); Proc is stored independently of Mode, and nothing in this
    /// class checks that the two agree.
    /// </summary>
    public SaibanHanron.Types.Proc Proc;

    public SaibanHanron() {
    }

    public static SaibanHanron CreateInstance() {
      SaibanHanron result = new SaibanHanron();
      result.Finish();
      return result;
    }

    public static SaibanHanron CreateEmpty() {
      return new SaibanHanron();
    }

    /// <summary>
    /// Shared instance with public writable fields, so changes to it are visible to every user of
    /// DefaultInstance.
    /// </summary>
    public static SaibanHanron DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SaibanHanron ParseFrom(byte[] data) {
      SaibanHanron result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static SaibanHanron ParseFrom(global::System.IO.Stream input) {
      SaibanHanron result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static SaibanHanron ParseFrom(pb::CodedInputStream input) {
      SaibanHanron result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    /// <summary>
    /// Tag 8 is field 1 and tag 16 is field 2, both varints. A tag of 0 is rejected as malformed,
    /// other unknown tags are skipped, and an end-group tag returns early. A field missing from the
    /// input keeps its previous value, so calling this on a used instance merges rather than
    /// replaces.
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
            input.ReadEnum<SaibanHanron.Types.Mode>(ref Mode);
            break;
          case 16:
            input.ReadEnum<SaibanHanron.Types.Proc>(ref Proc);
            break;
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      // Zero-valued fields are omitted; for example Mode = ModeSpeak (3) with Proc = ProcNon
      // writes one tag byte plus one value byte, 2 bytes in total, matching CalcSerializedSize.
      if (Mode != SaibanHanron.Types.Mode.ModeNon) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (Proc != SaibanHanron.Types.Proc.ProcNon) {
        output.WriteEnum(2, (int) Proc, Proc);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Uses the same conditions as WriteTo; the two must change together, or a length prefix
    /// computed from this size would disagree with the bytes actually written.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != SaibanHanron.Types.Mode.ModeNon) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (Proc != SaibanHanron.Types.Proc.ProcNon) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) Proc);
      }
      return size;
    }

    /// <summary>
    /// Compares the raw integer, so every Mode other than ModeNon counts as active, including end
    /// states such as ModeDeadEnd (22); Proc is not consulted.
    /// </summary>
    public bool IsActive => (int) Mode > 0;

    private static readonly SaibanHanron defaultInstance = new SaibanHanron();

    #region Nested types
    public static class Types {
      public enum Mode {
        ModeNon = 0,
        ModeStart = 1,
        ModeStartEnd = 2,
        ModeSpeak = 3,
        ModeSpeakEnd = 4,
        ModeSpeakEndNext = 5,
        ModeSpeakEndBack = 6,
        ModeSpeakHatten = 7,
        ModeSpeakHattenEnd = 8,
        ModeHattenSpeakEnd = 9,
        ModeHatten = 10,
        ModeHattenEnd = 11,
        ModeGyakuHatten = 12,
        ModeGyakuHattenEnd = 13,
        ModeTsubazeriai = 14,
        ModeClear = 15,
        ModeClearEnd = 16,
        ModeNg = 17,
        ModeNgEnd = 18,
        ModeTimeup = 19,
        ModeTimeupEnd = 20,
        ModeDead = 21,
        ModeDeadEnd = 22,
      }

      public enum Proc {
        ProcNon = 0,
        ProcStartInit = 1,
        ProcStartFadeInWait = 2,
        ProcStartCutinWait = 3,
        ProcStartKotonohaStart = 4,
        ProcStartKotonohaWait = 5,
        ProcStartGironStart = 6,
        ProcStartGironStartWait = 7,
        ProcCursorMove = 8,
        ProcCursorKotonohaStart = 9,
        ProcCursorHitCheck = 10,
        ProcCursorHitWait = 11,
        ProcCursorKotonohaLInWait = 12,
        ProcCursorKotonohaL = 13,
        ProcCursorKotonohaLOutWait = 14,
        ProcHattenInit = 15,
        ProcHattenWait = 16,
        ProcGyakuhattenInit = 17,
        ProcGyakuhattenWait = 18,
        ProcTsubazeriaiInit = 19,
        ProcTsubazeriaiCutinWait = 20,
        ProcTsubazeriaiGame = 21,
        ProcTsubazeriaiCutinWinWait = 22,
        ProcTsubazeriaiCutinLoseWait = 23,
        ProcTsubazeriaiWait = 24,
        ProcClearInit = 25,
        ProcClearLoadWait = 26,
        ProcClearCutinWait = 27,
        ProcClearCapthreWait = 28,
        ProcClearCrackWait = 29,
        ProcClearCrackCaptureWait = 30,
        ProcClearCrackEndWait = 31,
        ProcClearBreakStartWait = 32,
        ProcClearBreakWait = 33,
        ProcNgInit = 34,
        ProcNgKotonohaWait = 35,
        ProcNgWait = 36,
        ProcNgWait2 = 37,
        ProcTimeupInit = 38,
        ProcTimeupLoadWait = 39,
        ProcTimeupCutinWait = 40,
        ProcTimeupFadeOutWait = 41,
        ProcDeadInit = 42,
        ProcDeadKotonohaWait = 43,
        ProcDeadCntWait = 44,
        ProcDeadWait = 45,
      }

    }
    #endregion
  }
  #endregion
  
}

#endregion Designer generated code
