/*
 * Carries a Mode enum and a ChoiceMax count as protocol buffer fields 1 and 2, and converts them
 * to and from the wire format. The ParseFrom overloads build a fresh instance and pass the input
 * to MergeFrom. WriteTo and CalcSerializedSize apply the same default tests, so a field at its
 * default is neither written nor counted. IsActive and IsMain are read from Mode alone.
 */
using System.IO;
namespace Msg {
  public sealed class AdvChoice : global::Google.ProtocolBuffers.Message, IInputProto, IStateMachineProto {
    public AdvChoice() { }
    public static AdvChoice CreateInstance() {
      AdvChoice message = new AdvChoice();
      message.Finish();
      return message;
    }

    public static AdvChoice CreateEmpty() {
      return new AdvChoice();
    }

    /// <summary>
    /// A single shared instance with public mutable fields, so a change made through
    /// DefaultInstance is seen by every later caller of it.
    /// </summary>
    private static readonly AdvChoice defaultInstance = new AdvChoice();
    public static AdvChoice DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }


    public override void Finish() {
    }

    #region Reading required input

    public static AdvChoice ParseFrom(byte[] data) {
      AdvChoice result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static AdvChoice ParseFrom(global::System.IO.Stream input) {
      AdvChoice result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static AdvChoice ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      AdvChoice result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // Each tag is (field number << 3) | wire type, so 8 is field 1 and 16 is field 2, both
      // varints. Tag 0 throws, an end-group tag ends the read and other tags are skipped. Fields
      // missing from the input keep their current values.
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
      if (Mode != global::Msg.AdvChoice.Types.Mode.AcsLoadStart) {
        output.WriteEnum(1, (int)Mode, (object)Mode);
      }
      if (ChoiceMax != 0) {
        output.WriteInt32(2, ChoiceMax);
      }
    }
    /// <summary>
    /// Mirrors WriteTo test for test. For example, Mode = AcsKeyWait (5) with ChoiceMax = 0 gives 2
    /// bytes: one for tag 8 and one for the varint 5.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.AdvChoice.Types.Mode.AcsLoadStart) {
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
    /// Compares enum numbers, so modes 3 to 6 count as active and 0 to 2 do not. Reordering or
    /// inserting Mode values changes which states qualify.
    /// </summary>
    public bool IsActive { get { return Mode >= AdvChoice.Types.Mode.AcsChoiceStartWait; } }
    public bool IsMain { get { return Mode == AdvChoice.Types.Mode.AcsKeyWait; } }
    #region Enums
    public static class Types {
      public enum Mode {
        AcsLoadStart = 0,
        AcsLoadChk = 1,
        AcsReady = 2,
        AcsChoiceStartWait = 3,
        AcsChoiceStart = 4,
        AcsKeyWait = 5,
        AcsChoiceEnd = 6,
      }

    }
    #endregion
    
    public AdvChoice.Types.Mode Mode = global::Msg.AdvChoice.Types.Mode.AcsLoadStart;
    public int ChoiceMax;
  }
}
