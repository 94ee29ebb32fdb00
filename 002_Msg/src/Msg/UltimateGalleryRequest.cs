/*
 * Carries an id, a price and a viewed flag as a protocol buffer message. ParseFrom creates an
 * instance and MergeFrom assigns fields by tag; WriteTo and CalcSerializedSize both leave out zero
 * integers and a false flag, so their output and size agree.
 */
using System.IO;
using Google.ProtocolBuffers.Serialization;
namespace Msg{
  public sealed class UltimateGalleryRequest : Google.ProtocolBuffers.Message {
    private static readonly UltimateGalleryRequest defaultInstance = new UltimateGalleryRequest();

    /// <summary>
    /// Id and Price are int32 fields 1 and 2 and Viewed is bool field 3, all in the varint wire
    /// type.
    /// </summary>
    public int Id;
    public int Price;
    public bool Viewed;

    public UltimateGalleryRequest() {}

    public static UltimateGalleryRequest CreateInstance() {
      UltimateGalleryRequest res = new UltimateGalleryRequest();
      res.Finish();
      return res;
    }

    public static UltimateGalleryRequest CreateEmpty() {
      return new UltimateGalleryRequest();
    }

    public static UltimateGalleryRequest DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static UltimateGalleryRequest ParseFrom(byte[] data) {
    UltimateGalleryRequest res = CreateInstance();
      res.MergeFrom(data);
      return res;
    }
    public static UltimateGalleryRequest ParseFrom(Stream input) {
    UltimateGalleryRequest res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }
    public static UltimateGalleryRequest ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
    UltimateGalleryRequest res = CreateInstance();
      res.MergeFrom(input);
      return res;
    }

    /// <summary>
    /// Tag 0 throws, an end-group tag returns, unknown tags are skipped; known fields may arrive in
    /// any order and a later duplicate wins.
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
          // 8, 16 and 24 are fields 1, 2 and 3 as varints.
          case 8:{
          input.ReadInt32(ref Id);
            break;
          }
          case 16:{
          input.ReadInt32(ref Price);
            break;
          }
          case 24:{
          input.ReadBool(ref Viewed);
            break;
          }
        }
      }
    }

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Zero is omitted, so an Id or Price of 0 reads back as 0 from an absent field.
      if(Id != 0) {
        output.WriteInt32(1, Id);
      }
      if(Price != 0) {
        output.WriteInt32(2, Price);
      }
      if(Viewed != false) {
        output.WriteBool(3, Viewed);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// With Id = 12, Price = 150 and Viewed true: 2 bytes for Id, 3 for Price because 150 needs two
    /// varint bytes, and 2 for Viewed, giving 7.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if(Id != 0) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Id);
      }
      if(Price != 0) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Price);
      }
      if(Viewed != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(3, Viewed);
      }
      return size;
    }

  }
}
