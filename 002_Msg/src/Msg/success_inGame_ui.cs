/*
 * Defines two protocol buffer messages, SuccessInGameCardMenuUiRequest and
 * SuccessInGameCardDeleteMenuUiRequest, each holding one int32, WaitDecideRes, as field 1 (tag 8).
 * Their encodings are byte-for-byte identical, so the bytes alone do not show which one was sent;
 * the reader picks the type from context. Both follow the same flow: ParseFrom starts from
 * CreateInstance and calls MergeFrom, WriteTo emits the field only when it is nonzero, and
 * CalcSerializedSize applies the same test.
 */
namespace Msg {

public sealed class SuccessInGameCardMenuUiRequest : Google.ProtocolBuffers.Message {
public SuccessInGameCardMenuUiRequest() {
 }
 /// <summary>
 /// Finish does nothing here, so the result matches CreateEmpty.
 /// </summary>
 public static SuccessInGameCardMenuUiRequest CreateInstance() {
        SuccessInGameCardMenuUiRequest __item = new SuccessInGameCardMenuUiRequest();
        __item.Finish();
        return __item;
 }
 public static SuccessInGameCardMenuUiRequest CreateEmpty() {
       return new SuccessInGameCardMenuUiRequest();
 }
 /// <summary>
 /// One shared instance with a public mutable field; changes to it are visible to every caller.
 /// </summary>
 public static SuccessInGameCardMenuUiRequest DefaultInstance {
      get {
           return defaultInstance;
      }
 }

 public override void Init() { 
 }
 public override void Finish() { 
 }
 //optional fields
 public int WaitDecideRes = 0;
 public static SuccessInGameCardMenuUiRequest ParseFrom(byte[] data) {
        SuccessInGameCardMenuUiRequest __item = CreateInstance();
    __item.MergeFrom(data);
    return __item;
}
 public static SuccessInGameCardMenuUiRequest ParseFrom(global::System.IO.Stream input) {
        SuccessInGameCardMenuUiRequest __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 public static SuccessInGameCardMenuUiRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
        SuccessInGameCardMenuUiRequest __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 /// <summary>
 /// Reads tags until ReadTag reports no more. Tag 0 throws, an end-group tag returns early, and any
 /// other unknown tag is skipped without being kept.
 /// </summary>
 public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
     uint tag = 0;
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
            // Each tag 8 overwrites WaitDecideRes, so if the field appears twice the last value
            // wins.
            input.ReadInt32(ref WaitDecideRes);
            break;
          }
        }
     }
 }
 /// <summary>
 /// Zero is omitted, so an instance holding 0 serializes to no bytes at all.
 /// </summary>
 public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) { 
    if (WaitDecideRes != 0) {
        output.WriteInt32(1, WaitDecideRes);
    }
 }
 public override int SerializedSize {
     get {
       return CalcSerializedSize();
     }
 }
 /// <summary>
 /// Example: WaitDecideRes = 300 needs a two-byte varint, giving 3 bytes with the tag. A value of 0
 /// gives size 0.
 /// </summary>
 private int CalcSerializedSize() {
     int __size = 0;
    if (WaitDecideRes != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, WaitDecideRes);
    }
     return __size;
 }
private static readonly SuccessInGameCardMenuUiRequest defaultInstance = new SuccessInGameCardMenuUiRequest();
}
/// <summary>
/// Mirrors the class above member for member, with WaitDecideRes again as field 1. Bytes written by
/// either class therefore parse without error as the other.
/// </summary>
public sealed class SuccessInGameCardDeleteMenuUiRequest : Google.ProtocolBuffers.Message {
public SuccessInGameCardDeleteMenuUiRequest() {
 }
 public static SuccessInGameCardDeleteMenuUiRequest CreateInstance() {
        SuccessInGameCardDeleteMenuUiRequest __item = new SuccessInGameCardDeleteMenuUiRequest();
        __item.Finish();
        return __item;
 }
 public static SuccessInGameCardDeleteMenuUiRequest CreateEmpty() {
       return new SuccessInGameCardDeleteMenuUiRequest();
 }
 public static SuccessInGameCardDeleteMenuUiRequest DefaultInstance {
      get {
           return defaultInstance;
      }
 }

 public override void Init() { 
 }
 public override void Finish() { 
 }
 //optional fields
 public int WaitDecideRes = 0;
 public static SuccessInGameCardDeleteMenuUiRequest ParseFrom(byte[] data) {
        SuccessInGameCardDeleteMenuUiRequest __item = CreateInstance();
    __item.MergeFrom(data);
    return __item;
}
 public static SuccessInGameCardDeleteMenuUiRequest ParseFrom(global::System.IO.Stream input) {
        SuccessInGameCardDeleteMenuUiRequest __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 public static SuccessInGameCardDeleteMenuUiRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
        SuccessInGameCardDeleteMenuUiRequest __item = CreateInstance();
    __item.MergeFrom(input);
    return __item;
}
 /// <summary>
 /// Same tag handling as the class above: 0 throws, end-group returns, unknown tags are skipped,
 /// and tag 8 overwrites WaitDecideRes.
 /// </summary>
 public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) { 
     uint tag = 0;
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
            input.ReadInt32(ref WaitDecideRes);
            break;
          }
        }
     }
 }
 public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) { 
    if (WaitDecideRes != 0) {
        output.WriteInt32(1, WaitDecideRes);
    }
 }
 public override int SerializedSize {
     get {
       return CalcSerializedSize();
     }
 }
 /// <summary>
 /// Must keep the same nonzero test as WriteTo so SerializedSize matches the written bytes.
 /// </summary>
 private int CalcSerializedSize() {
     int __size = 0;
    if (WaitDecideRes != 0) {
        __size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, WaitDecideRes);
    }
     return __size;
 }
private static readonly SuccessInGameCardDeleteMenuUiRequest defaultInstance = new SuccessInGameCardDeleteMenuUiRequest();
}

}
