/*
 * Holds one integer, WaitType, and reads and writes it in protocol buffer wire format as field 2.
 * The ParseFrom overloads build an instance through CreateInstance and fill it via MergeFrom,
 * while WriteTo and SerializedSize apply the same skip-if-zero rule so the computed size matches
 * the written bytes.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg {
  public sealed class WaitFinishRequest : pb::Message
  {
    /// <summary>
    /// Zero is the default and is never written, so a parsed message that lacks field 2 keeps 0.
    /// </summary>
    public int WaitType;

    public WaitFinishRequest() {}

    private static readonly WaitFinishRequest defaultInstance = new WaitFinishRequest();
    public static WaitFinishRequest CreateInstance()
    {
      WaitFinishRequest result = new WaitFinishRequest();
      result.Finish();
      return result;
    }

    public static WaitFinishRequest CreateEmpty()
    {
      return new WaitFinishRequest();
    }

    public static WaitFinishRequest DefaultInstance {
      get { return defaultInstance; }
    }
    
    public override void Init() {
    }
    public override void Finish() {
    }
    
    public static WaitFinishRequest ParseFrom(byte[] data) {
      WaitFinishRequest result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    
    public static WaitFinishRequest ParseFrom(global::System.IO.Stream input) {
      WaitFinishRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    
    public static WaitFinishRequest ParseFrom(pb::CodedInputStream input)
    {
      WaitFinishRequest result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    #region MergeFrom main methods
    
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while(input.ReadTag(ref tag)) {
		// The low three bits of a tag hold the wire type; 4 marks an end group, which ends this
		// message when it is nested as a group.
		if ((tag & 7) == 4) {
          // Abort on any end group tag.
          return;
        }
        switch(tag) {
          case 0:
          {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          // Tag 16 is field 2 with wire type 0, since (2 << 3) | 0 = 16; field 2 with any other
          // wire type falls to default and is skipped.
          case 16: {
            input.ReadInt32(ref WaitType);
            break;
          }
        }
      }
    }

    #endregion
    

    #region WriteToString

    public override void WriteTo(pb::CodedOutputStream output) {
      if (WaitType != 0) {
        output.WriteInt32(2, WaitType);
      }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if (WaitType != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(2, WaitType);
      }
      return size;
    }
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    

    #endregion
  }
}
