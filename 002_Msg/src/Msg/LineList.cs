/*
 * Holds a list of line entries and converts it to and from the protocol-buffer wire format with
 * hand-written tag switches. Reading goes from ParseFrom to MergeFrom, which fills public fields
 * in place and builds each LineOneInfo, including its SortHeader, through that type's own
 * MergeFrom. Writing goes through WriteTo, and SerializedSize sums the same fields under the same
 * conditions, so the two must change together. Process hands the message to the LineManager
 * singleton.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg {
  public sealed class LineList : pb::Message, IMessageProcessor {
    /// <summary>
    /// Returned to every caller of DefaultInstance; its fields are public and mutable, so a change
    /// made through one caller is seen by all.
    /// </summary>
    private static readonly LineList defaultInstance = new LineList();
    /// <summary>
    /// Wire field 1, a varint; written only when nonzero, so a 0 is sent as absent and reads back
    /// as 0.
    /// </summary>
    public int DummyData;
    /// <summary>
    /// Wire field 2; each entry is one length-delimited LineOneInfo, written in list order.
    /// </summary>
    public global::System.Collections.Generic.List<global::Msg.LineList.Types.LineOneInfo> Lines = new global::System.Collections.Generic.List<global::Msg.LineList.Types.LineOneInfo>();

    /// <summary>
    /// Finish is empty here, so the result matches CreateEmpty; MergeFrom also passes the nested
    /// type's CreateInstance as the element factory for Lines.
    /// </summary>
    public static LineList CreateInstance()
    {
        LineList _result = new LineList();
        _result.Finish();
        return _result;
    }

    public static LineList CreateEmpty()
    {
        return new LineList();
    }
    
    public LineList() { }

    public static LineList DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init()
    {
      
    }
    public override void Finish()
    {

    }

    #region Parsing Members

    /// <summary>
    /// Builds a fresh instance and fills it through MergeFrom; nothing is shared with
    /// DefaultInstance.
    /// </summary>
    public static LineList ParseFrom(byte[] data) {
                LineList _result =new LineList();
      _result.MergeFrom(data);
      return _result;
    }

    public static LineList ParseFrom(global::System.IO.Stream input) {
                LineList _result =new LineList();
      _result.MergeFrom(input);
      return _result;
    }

    public static LineList ParseFrom(pb::CodedInputStream input) {
                LineList _result =new LineList();
      _result.MergeFrom(input);
      return _result;
    }
    
    /// <summary>
    /// Reads tags until the input ends or an end-group marker arrives; a tag is (field &lt;&lt; 3)
    /// | wire type, so 8 is field 1 as a varint and 18 is field 2 length-delimited. A repeated
    /// scalar tag overwrites the earlier value, and unknown tags are skipped so extra fields do not
    /// break parsing.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        // Field number 0 is not allowed by the wire format, so a zero tag is rejected with an
        // exception.
        if (tag == 0) {
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }

          // Stops at an end-group marker and leaves the rest of the stream to the enclosing
          // reader.
          if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
          }

          switch (tag) {
            default: {
              input.SkipField();
              break;
            }
            case 8: {
              input.ReadInt32(ref DummyData);
              break;
            }
            case 18: {
                  // The list is recreated only if a caller set it to null; otherwise the reader is
                  // given the existing list.
                  if (Lines == null)
                  {
                      Lines = new global::System.Collections.Generic.List<global::Msg.LineList.Types.LineOneInfo>();
                  }
                  input.ReadMessageArray(tag, (global::System.Collections.Generic.IList<LineList.Types.LineOneInfo>)Lines, global::Msg.LineList.Types.LineOneInfo.CreateInstance);
                  break;
            }
          }
      }
    }

    /// <summary>
    /// Writes in field-number order; MergeFrom accepts the fields in any order.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (DummyData != 0) {
        output.WriteInt32(1, DummyData);
      }
      if (Lines != null)
      {
          if (Lines != null)
          {
              output.WriteMessageArray<global::Msg.LineList.Types.LineOneInfo>(2, (global::System.Collections.Generic.IEnumerable<LineList.Types.LineOneInfo>)Lines);
          }
      }
    }

    /// <summary>
    /// Uses the same conditions as WriteTo: DummyData = 5 costs 1 tag byte plus 1 varint byte = 2,
    /// and each line adds its tag, a length prefix and its own SerializedSize; a negative int32
    /// takes 10 varint bytes.
    /// </summary>
    private int CalcSerializedSize()
    {
        int serialize_size = 0;
        if (DummyData != 0)
        {
            serialize_size += pb::CodedOutputStream.ComputeInt32Size(1, DummyData);
        }
        if (Lines != null)
        {
            if (Lines != null)
            {
                foreach (LineList.Types.LineOneInfo element in Lines)
                {
                    serialize_size += pb::CodedOutputStream.ComputeMessageSize(2, element);
                }
            }
        }
        return serialize_size;
    }
    /// <summary>
    /// Recomputed on every read with nothing cached, so the cost grows with the number of lines and
    /// floats.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    #endregion

    #region MessageProcessor
    /// <summary>
    /// Passes this whole message to ResvMessage on the LineManager singleton; call it only once
    /// parsing has finished.
    /// </summary>
    public void Process()
    {
        SerializedMonoSingleton<LineManager>.Instance.ResvMessage(this);
    }
    #endregion

    #region Nested types
    public static class Types {
    #region LineOneInfo
    /// <summary>
    /// A single line: a SortHeader message (field 1), Mode and Color as varints (fields 2 and 3)
    /// and repeated floats (field 4).
    /// </summary>
    public sealed class LineOneInfo : pb::Message {
      private static readonly LineOneInfo defaultInstance = new LineOneInfo();
      /// <summary>
      /// Written whenever it is not null, even if empty; ReadMessage reads into this existing
      /// object instead of replacing it.
      /// </summary>
      public SortHeader Header = new SortHeader();
      public int Mode;
      public int Color;
      public global::System.Collections.Generic.List<float> Pos = new global::System.Collections.Generic.List<float>();

      public static LineOneInfo CreateInstance()
      {
          LineOneInfo _result = new LineOneInfo();
          _result.Finish();
          return _result;
      }

      public static LineOneInfo CreateEmpty()
      {
          return new LineOneInfo();
      }

        public LineOneInfo() { }

      public static LineOneInfo DefaultInstance {
        get { return defaultInstance; }
      }
      

      /// <summary>
      /// Goes through CreateInstance, unlike the outer ParseFrom; while Finish stays empty the two
      /// paths give the same result.
      /// </summary>
      public static LineOneInfo ParseFrom(byte[] data) {
                LineOneInfo _result = CreateInstance();
        _result.MergeFrom(data);
        return _result;
      }

      public static LineOneInfo ParseFrom(global::System.IO.Stream input) {
                LineOneInfo _result = CreateInstance();
        _result.MergeFrom(input);
        return _result;
      }

      public static LineOneInfo ParseFrom(pb::CodedInputStream input) {
                LineOneInfo _result = CreateInstance();
        _result.MergeFrom(input);
        return _result;
      }
      
      public override void Init()
      {
        
      }
      public override void Finish()
      {
        
        
      }

      #region Parsing Members

      /// <summary>
      /// Uses the same tag loop as the outer message: 10 is field 1 length-delimited, and 16 and 24
      /// are fields 2 and 3 as varints.
      /// </summary>
      public override void MergeFrom(pb::CodedInputStream input) {
        uint tag = 0;
        while (input.ReadTag(ref tag)) {
          if (tag == 0) {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }

            if (pb::WireFormat.IsEndGroupTag(tag)) {
                return;
            }

            switch (tag) {
              default: {
                input.SkipField();
                break;
              }
              case 10: {
                input.ReadMessage(Header);
                break;
              }
              case 16: {
                input.ReadInt32(ref Mode);
                break;
              }
              case 24: {
                input.ReadInt32(ref Color);
                break;
              }
              // 34 is field 4 packed ((4 << 3) | 2) and 37 is field 4 as one fixed32 value ((4 <<
              // 3) | 5); both reach the same reader, so either encoding is accepted.
              case 34:
              case 37: {
                  if (Pos == null)
                  {
                      Pos = new global::System.Collections.Generic.List<float>();
                  }
                  input.ReadFloatArray(tag, (global::System.Collections.Generic.ICollection<float>)Pos);
                  break;
              }
            }
        }
      }
      
      public override void WriteTo(pb::CodedOutputStream output) {
          if (Header != null) {
              output.WriteMessage(1, Header);
          }
        if (Mode != 0) {
          output.WriteInt32(2, Mode);
        }
        if (Color != 0) {
          output.WriteInt32(3, Color);
        }
        if (Pos != null)
        {
            if (Pos != null)
            {
                output.WriteFloatArray(4, (global::System.Collections.Generic.IEnumerable<float>)Pos);
            }
        }
      }
      
      /// <summary>
      /// Each float adds ComputeFloatSize(4, x), which is 1 tag byte plus 4 data bytes, so three
      /// floats add 15 and an empty list adds nothing.
      /// </summary>
      private int CalcSerializedSize()
      {
        int serialize_size = 0;
        if (Header != null) {
            serialize_size += pb::CodedOutputStream.ComputeMessageSize(1, Header);
        }
        if (Mode != 0) {
          serialize_size += pb::CodedOutputStream.ComputeInt32Size(2, Mode);
        }
        if (Color != 0) {
          serialize_size += pb::CodedOutputStream.ComputeInt32Size(3, Color);
        }
        if (Pos != null)
        {
            if (Pos != null)
            {
                foreach (float element in Pos)
                {
                    serialize_size += pb::CodedOutputStream.ComputeFloatSize(4,element);
                }
            }
        }
        return serialize_size;
      }
      
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }
      #endregion
    }
    #endregion
    }
    #endregion
  }

}
