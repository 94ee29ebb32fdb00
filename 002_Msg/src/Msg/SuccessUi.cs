/*
 * Groups eight nested UI messages and an active flag into one protocol buffer message. Every
 * nested field gets an object at construction, and MergeFrom reads each length-delimited
 * sub-message straight into that existing object. WriteTo and CalcSerializedSize emit every nested
 * message that is non-null, even one with nothing set, plus IsActive when it is true. Each entry's
 * length comes from the nested message's own size, so both methods must visit the same fields in
 * the same order.
 */
using System.IO;
using Google.ProtocolBuffers.Serialization;
namespace Msg{
  public sealed class SuccessUi : Google.ProtocolBuffers.Message {
    private static readonly SuccessUi defaultInstance = new SuccessUi();

    /// <summary>
    /// Nested messages exist from construction, so MergeFrom always has an object to read into;
    /// setting one to null is the only way to drop it from the output.
    /// </summary>
    public SuccessTitleUi SuccessTitleUi = new SuccessTitleUi();
    public SuccessOpeningEventUi SuccessOpeningEventUi = new SuccessOpeningEventUi();
    public SuccessCharacterSelectUi SuccessCharacterSelectUi = new SuccessCharacterSelectUi();
    public SuccessCourseSelectUi SuccessCourseSelectUi = new SuccessCourseSelectUi();
    public SuccessInGameUi SuccessInGameUi = new SuccessInGameUi();
    public SuccessResultUi SuccessResultUi = new SuccessResultUi();
    public SuccessResultEventUi SuccessResultEventUi = new SuccessResultEventUi();
    public SuccessScriptChoice SuccessScriptChoice = new SuccessScriptChoice();
    /// <summary>
    /// Field 9, written only when true.
    /// </summary>
    public bool IsActive;

    public SuccessUi() {}

    public static SuccessUi CreateInstance() {
      SuccessUi res = new SuccessUi();
      res.Finish();
      return res;
    }

    public static SuccessUi CreateEmpty() {
      return new SuccessUi();
    }

    public static SuccessUi DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SuccessUi ParseFrom(byte[] data) {
    SuccessUi res = CreateInstance();
      res.MergeFrom(data);
      return res;
    }
    public static SuccessUi ParseFrom(Stream input) {
    SuccessUi res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }
    public static SuccessUi ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
    SuccessUi res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }

    /// <summary>
    /// Tags 10 through 66 are fields 1 to 8 with wire type 2, length-delimited; field n gives n * 8
    /// + 2.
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
          case 10:{
          // ReadMessage receives the object the field already holds and cannot replace the
          // reference, so the field keeps its instance and a second field-1 entry is read into
          // that same object.
          input.ReadMessage(SuccessTitleUi);
            break;
          }
          case 18:{
          input.ReadMessage(SuccessOpeningEventUi);
            break;
          }
          case 26:{
          input.ReadMessage(SuccessCharacterSelectUi);
            break;
          }
          case 34:{
          input.ReadMessage(SuccessCourseSelectUi);
            break;
          }
          case 42:{
          input.ReadMessage(SuccessInGameUi);
            break;
          }
          case 50:{
          input.ReadMessage(SuccessResultUi);
            break;
          }
          case 58:{
          input.ReadMessage(SuccessResultEventUi);
            break;
          }
          case 66:{
          input.ReadMessage(SuccessScriptChoice);
            break;
          }
          // 72 = 9 * 8 + 0, field 9 as a varint.
          case 72:{
          input.ReadBool(ref IsActive);
            break;
          }
        }
      }
    }

    /// <summary>
    /// An empty nested message is still written as its tag followed by a zero length, so all eight
    /// entries appear unless a field was set to null.
    /// </summary>
    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (SuccessTitleUi != null) {
        output.WriteMessage(1, SuccessTitleUi);
      }
      if (SuccessOpeningEventUi != null) {
        output.WriteMessage(2, SuccessOpeningEventUi);
      }
      if (SuccessCharacterSelectUi != null) {
        output.WriteMessage(3, SuccessCharacterSelectUi);
      }
      if (SuccessCourseSelectUi != null) {
        output.WriteMessage(4, SuccessCourseSelectUi);
      }
      if (SuccessInGameUi != null) {
        output.WriteMessage(5, SuccessInGameUi);
      }
      if (SuccessResultUi != null) {
        output.WriteMessage(6, SuccessResultUi);
      }
      if (SuccessResultEventUi != null) {
        output.WriteMessage(7, SuccessResultEventUi);
      }
      if (SuccessScriptChoice != null) {
        output.WriteMessage(8, SuccessScriptChoice);
      }
      // False is the default and is omitted.
      if(IsActive != false) {
        output.WriteBool(9, IsActive);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Each nested entry costs a tag byte, a length varint and the nested size. If every nested
    /// message reports size 0 and IsActive is false, the total is 8 * 2 = 16 bytes; setting
    /// IsActive adds 2, giving 18.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (SuccessTitleUi != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, SuccessTitleUi);
      }
      if (SuccessOpeningEventUi != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, SuccessOpeningEventUi);
      }
      if (SuccessCharacterSelectUi != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, SuccessCharacterSelectUi);
      }
      if (SuccessCourseSelectUi != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, SuccessCourseSelectUi);
      }
      if (SuccessInGameUi != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(5, SuccessInGameUi);
      }
      if (SuccessResultUi != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(6, SuccessResultUi);
      }
      if (SuccessResultEventUi != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(7, SuccessResultEventUi);
      }
      if (SuccessScriptChoice != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(8, SuccessScriptChoice);
      }
      if(IsActive != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(9, IsActive);
      }
      return size;
    }

  }
}
