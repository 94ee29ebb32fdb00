/*
 * Packs eight independent boolean switches into a protocol buffer message. ParseFrom creates an
 * instance and lets MergeFrom set each flag from its tag, in whatever order the tags arrive.
 * WriteTo and CalcSerializedSize visit the flags in field order 1 to 8 and omit any that is false.
 * With every flag clear the message serializes to zero bytes and reads back unchanged.
 */
using System.IO;
using Google.ProtocolBuffers.Serialization;
namespace Msg{
  public sealed class SuccessDebugRequest : Google.ProtocolBuffers.Message {
    private static readonly SuccessDebugRequest defaultInstance = new SuccessDebugRequest();

    /// <summary>
    /// Declaration order follows field numbers 1 to 8; the tag values in MergeFrom and the numbers
    /// in WriteTo and CalcSerializedSize must be changed together.
    /// </summary>
    public bool CharacterAllUnlock;
    public bool CharacterInitialize;
    public bool LastTurn;
    public bool Goal;
    public bool OtherFostered;
    public bool MaxFragment;
    public bool MaxStatus;
    public bool ResultCheckDelete;

    public SuccessDebugRequest() {}

    public static SuccessDebugRequest CreateInstance() {
      SuccessDebugRequest res = new SuccessDebugRequest();
      res.Finish();
      return res;
    }

    public static SuccessDebugRequest CreateEmpty() {
      return new SuccessDebugRequest();
    }

    public static SuccessDebugRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessDebugRequest ParseFrom(byte[] data) {
    SuccessDebugRequest res = CreateInstance();
      res.MergeFrom(data);
      return res;
    }
    public static SuccessDebugRequest ParseFrom(Stream input) {
    SuccessDebugRequest res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }
    public static SuccessDebugRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
    SuccessDebugRequest res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }

    /// <summary>
    /// Tag 0 throws, an end-group tag stops reading, any other unknown tag is skipped; the known
    /// tags below may arrive in any order.
    /// </summary>
    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      while (input.ReadTag(out tag)) {
        switch(tag) {
          case 0: {
            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              return ;
            }
            input.SkipField();
            break;
          }
          // Field n with varint type has tag n * 8, so 8 through 64 cover fields 1 to 8.
          case 8:{
          input.ReadBool(ref CharacterAllUnlock);
            break;
          }
          case 16:{
          input.ReadBool(ref CharacterInitialize);
            break;
          }
          case 24:{
          input.ReadBool(ref LastTurn);
            break;
          }
          case 32:{
          input.ReadBool(ref Goal);
            break;
          }
          case 40:{
          input.ReadBool(ref OtherFostered);
            break;
          }
          case 48:{
          input.ReadBool(ref MaxFragment);
            break;
          }
          case 56:{
          input.ReadBool(ref MaxStatus);
            break;
          }
          // Field 8 gives tag 64, still under 128, so every tag in this message fits in one varint
          // byte.
          case 64:{
          input.ReadBool(ref ResultCheckDelete);
            break;
          }
        }
      }
    }

    /// <summary>
    /// Fields are written in ascending number; MergeFrom does not rely on this, but keeping it
    /// mirrors CalcSerializedSize step for step.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if(CharacterAllUnlock != false) {
        output.WriteBool(1, CharacterAllUnlock);
      }
      if(CharacterInitialize != false) {
        output.WriteBool(2, CharacterInitialize);
      }
      if(LastTurn != false) {
        output.WriteBool(3, LastTurn);
      }
      if(Goal != false) {
        output.WriteBool(4, Goal);
      }
      if(OtherFostered != false) {
        output.WriteBool(5, OtherFostered);
      }
      if(MaxFragment != false) {
        output.WriteBool(6, MaxFragment);
      }
      if(MaxStatus != false) {
        output.WriteBool(7, MaxStatus);
      }
      if(ResultCheckDelete != false) {
        output.WriteBool(8, ResultCheckDelete);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Recomputed on each SerializedSize read, with no cached value.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      // Each set flag adds 2 bytes: with LastTurn and Goal set the total is 4, and with all eight
      // set it is 16.
      if(CharacterAllUnlock != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, CharacterAllUnlock);
      }
      if(CharacterInitialize != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, CharacterInitialize);
      }
      if(LastTurn != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(3, LastTurn);
      }
      if(Goal != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(4, Goal);
      }
      if(OtherFostered != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(5, OtherFostered);
      }
      if(MaxFragment != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(6, MaxFragment);
      }
      if(MaxStatus != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(7, MaxStatus);
      }
      if(ResultCheckDelete != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(8, ResultCheckDelete);
      }
      return size;
    }

  }
}
