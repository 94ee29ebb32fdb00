/*
 * Carries a Mode enum and a ChoiceMax count as protocol buffer fields 1 and 2. ParseFrom builds an
 * instance and hands the input to MergeFrom. WriteTo and CalcSerializedSize omit Mode at
 * TcsLoadNon and ChoiceMax at 0. The IsActive and IsMain properties are derived from Mode alone.
 */
using System.IO;
namespace Msg {
  public sealed class TrialChoice : global::Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
    public TrialChoice() { }
    public static TrialChoice CreateInstance() {
      TrialChoice message = new TrialChoice();
      message.Finish();
      return message;
    }

    public static TrialChoice CreateEmpty() {
      return new TrialChoice();
    }

    private static readonly TrialChoice defaultInstance = new TrialChoice();
    public static TrialChoice DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }


    public override void Finish() {
    }

    #region Reading required input

    public static TrialChoice ParseFrom(byte[] data) {
      TrialChoice result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static TrialChoice ParseFrom(global::System.IO.Stream input) {
      TrialChoice result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static TrialChoice ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      TrialChoice result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // Tag 8 reads Mode and tag 16 reads ChoiceMax, both varints. Tag 0 throws, an end-group tag
      // returns and other tags are skipped. Values missing from the input are left as they were.
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          default: {
            if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum<Types.Mode>(ref Mode);
            break;
          }
          case 16: {
            input.ReadInt32(ref ChoiceMax);
            break;
          }
        }
      }
    }
    #endregion
    #region Writing output

    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      // A default TcsLoadNon is not sent, so the receiver keeps whatever Mode its instance started
      // with: TcsLoadNon for one made by ParseFrom.
      if (Mode != global::Msg.TrialChoice.Types.Mode.TcsLoadNon) {
        output.WriteEnum(1, (int)Mode, (object)Mode);
      }
      if (ChoiceMax != 0) {
        output.WriteInt32(2, ChoiceMax);
      }
    }
    /// <summary>
    /// Keep in step with WriteTo. ChoiceMax = 4 with Mode = TcsChoiceStart (4) gives 2 + 2 = 4
    /// bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.TrialChoice.Types.Mode.TcsLoadNon) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (ChoiceMax != 0) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, ChoiceMax);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    #endregion
    /// <summary>
    /// Any mode above TcsLoadNon counts, so TcsLoadStart (1) through TcsChoiceEnd (6) are all
    /// active. This threshold is lower than the one AdvChoice uses.
    /// </summary>
    public bool IsActive { get { return Mode > TrialChoice.Types.Mode.TcsLoadNon; } }
    /// <summary>
    /// True only in TcsKeyWait (5); the neighbouring TcsChoiceStart and TcsChoiceEnd return false.
    /// </summary>
    public bool IsMain { get { return Mode == TrialChoice.Types.Mode.TcsKeyWait; } }
    #region Enums
    public static class Types {
      public enum Mode {
        TcsLoadNon = 0,
        TcsLoadStart = 1,
        TcsLoadChk = 2,
        TcsReady = 3,
        TcsChoiceStart = 4,
        TcsKeyWait = 5,
        TcsChoiceEnd = 6,
      }

    }
    #endregion
    
    public TrialChoice.Types.Mode Mode = global::Msg.TrialChoice.Types.Mode.TcsLoadNon;
    public int ChoiceMax;
  }
}
