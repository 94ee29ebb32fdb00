/*
 * Carries one integer field as a protocol buffer message: the ParseFrom overloads build an
 * instance and fill it through MergeFrom, while WriteTo and CalcSerializedSize apply the same zero
 * check so the written bytes and the reported size agree.
 */
using System.IO;
using Google.ProtocolBuffers.Serialization;
namespace Msg{
  public sealed class EventGalleryRequest : Google.ProtocolBuffers.Message {
    private static readonly EventGalleryRequest defaultInstance = new EventGalleryRequest();

    public int SelectTitleKeyWait;

    public EventGalleryRequest() {}

    public static EventGalleryRequest CreateInstance() {
      EventGalleryRequest res = new EventGalleryRequest();
      res.Finish();
      return res;
    }

    public static EventGalleryRequest CreateEmpty() {
      return new EventGalleryRequest();
    }

    public static EventGalleryRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static EventGalleryRequest ParseFrom(byte[] data) {
    // Each call starts from a fresh instance, so no value carries over from an earlier parse.
    EventGalleryRequest res = CreateInstance();
      res.MergeFrom(data);
      return res;
    }
    public static EventGalleryRequest ParseFrom(Stream input) {
    EventGalleryRequest res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }
    public static EventGalleryRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
    EventGalleryRequest res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }

    /// <summary>
    /// Loops until ReadTag reports no more input; if field 1 never appears, SelectTitleKeyWait
    /// keeps its current value, zero on a fresh instance.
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
          // Tag 8 is field 1 with the varint wire type.
          case 8:{
          input.ReadInt32(ref SelectTitleKeyWait);
            break;
          }
        }
      }
    }

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Zero is not written; an empty message reads back as zero, so the value still round-trips.
      if(SelectTitleKeyWait != 0) {
        output.WriteInt32(1, SelectTitleKeyWait);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      // One tag byte plus the varint value: 5 gives 2 bytes, 300 gives 3, and any negative value
      // gives 11 because it is sign-extended to ten varint bytes.
      if(SelectTitleKeyWait != 0) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, SelectTitleKeyWait);
      }
      return size;
    }

  }
}
