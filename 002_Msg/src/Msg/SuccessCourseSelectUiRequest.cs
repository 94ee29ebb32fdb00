/*
 * Defines SuccessCourseSelectUiRequest, a protocol buffer message carrying three int32 values,
 * SelectRes, DecideRes and DecideYnRes, as fields 1 to 3. ParseFrom creates an instance and merges
 * the input into it. WriteTo and CalcSerializedSize both leave out any field equal to 0, so the
 * two stay in step.
 */
namespace Msg {

public sealed class SuccessCourseSelectUiRequest : Google.ProtocolBuffers.Message {
public SuccessCourseSelectUiRequest() {
 }
 /// <summary>
 /// Finish is empty here, so CreateInstance and CreateEmpty produce objects in the same state.
 /// </summary>
 public static SuccessCourseSelectUiRequest CreateInstance() {
        SuccessCourseSelectUiRequest __item = new SuccessCourseSelectUiRequest();
        __item.Finish();
        return __item;
 }
 public static SuccessCourseSelectUiRequest CreateEmpty() {
       return new SuccessCourseSelectUiRequest();
 }
 /// <summary>
 /// The default instance is shared and its int fields are public, so writing to them changes what
 /// every caller sees.
 /// </summary>
 public static SuccessCourseSelectUiRequest DefaultInstance {
      get {
           return defaultInstance;
      }
 }

 public override void Init() { 
 }
 public override void Finish() { 
 }
 //optional fields
 public int SelectRes = 0;
 public int DecideRes = 0;
 public int DecideYnRes = 0;
 public static SuccessCourseSelectUiRequest ParseFrom(byte[] data) {
        SuccessCourseSelectUiRequest __item = CreateInstance();
    __item.MergeFrom(data);
    return __item;
}
 public static SuccessCourseSelectUiRequest ParseFrom(global::System.IO.Stream input) {
        SuccessCourseSelectUiRequest __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 public static SuccessCourseSelectUiRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
        SuccessCourseSelectUiRequest __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
     uint tag = 0;
     // Tags 8, 16 and 24 are fields 1, 2 and 3 with varint wire type. Tag 0 is rejected, an
     // end-group tag ends the read, and any other tag is skipped and discarded. A repeated tag
     // overwrites the earlier value.
     while(input.ReadTag(ref tag)) {
     switch(tag) {
          case 0: {
            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
                if(Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                        return;
                }
                input.SkipField();
            break;
                }
          case 8: {
            input.ReadInt32(ref SelectRes);
            break;
          }
          case 16: {
            input.ReadInt32(ref DecideRes);
            break;
          }
          case 24: {
            input.ReadInt32(ref DecideYnRes);
            break;
          }
        }
     }
 }
 /// <summary>
 /// A zero value is never written. On decode the field then keeps its initial 0, so zero and absent
 /// cannot be told apart.
 /// </summary>
 public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) { 
    if (SelectRes != 0) {
        output.WriteInt32(1, SelectRes);
    }
    if (DecideRes != 0) {
        output.WriteInt32(2, DecideRes);
    }
    if (DecideYnRes != 0) {
        output.WriteInt32(3, DecideYnRes);
    }
 }
 public override int SerializedSize {
     get {
       return CalcSerializedSize();
     }
 }
 /// <summary>
 /// Example: SelectRes = 5 adds 2 bytes, the tag 8 plus varint 5. A negative value such as -1 is
 /// sign-extended to a ten-byte varint and adds 11.
 /// </summary>
 private int CalcSerializedSize() {
     int __size = 0;
    if (SelectRes != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectRes);
    }
    if (DecideRes != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, DecideRes);
    }
    if (DecideYnRes != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, DecideYnRes);
    }
     return __size;
 }
private static readonly SuccessCourseSelectUiRequest defaultInstance = new SuccessCourseSelectUiRequest();
}

}
