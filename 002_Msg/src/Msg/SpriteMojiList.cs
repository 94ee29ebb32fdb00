/*
 * Defines a list of sprite entries and a font-name message, each converted to and from the
 * protocol-buffer wire format with hand-written tag switches. ParseFrom creates an instance and
 * MergeFrom fills its public fields tag by tag; each SpriteMojiInfo and its SortHeader is read by
 * that type's own MergeFrom. WriteTo and SerializedSize walk the same fields under the same
 * nonzero and non-null conditions, so both must change together. Process forwards the list to the
 * SpriteMojiManager singleton.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg {
  public sealed class SpriteMojiList : pb::Message, IMessageProcessor {
    /// <summary>
    /// Returned to every caller of DefaultInstance; its fields are public and mutable, so a change
    /// made through one caller is seen by all.
    /// </summary>
    private static readonly SpriteMojiList defaultInstance = new SpriteMojiList();
    /// <summary>
    /// Wire field 1, a varint; skipped on write when 0, which reads back as 0.
    /// </summary>
    public int DummyData;
    /// <summary>
    /// Wire field 2; each element is one length-delimited SpriteMojiInfo, kept in wire order.
    /// </summary>
    public global::System.Collections.Generic.List<global::Msg.SpriteMojiList.Types.SpriteMojiInfo> Spritemojis = new global::System.Collections.Generic.List<global::Msg.SpriteMojiList.Types.SpriteMojiInfo>();

    /// <summary>
    /// Finish is empty, so this gives the same object as CreateEmpty; it is the factory style that
    /// ReadMessageArray uses for the nested type.
    /// </summary>
    public static SpriteMojiList CreateInstance()
    {
        SpriteMojiList _result = new SpriteMojiList();
        _result.Finish();
        return _result;
    }
    
    public static SpriteMojiList CreateEmpty()
    {
        return new SpriteMojiList();
    }

    public SpriteMojiList() { }

    public static SpriteMojiList DefaultInstance {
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
    /// Uses the constructor directly rather than CreateInstance; this makes no difference while
    /// Finish is empty.
    /// </summary>
    public static SpriteMojiList ParseFrom(byte[] data) {
                SpriteMojiList _result =new SpriteMojiList();
      _result.MergeFrom(data);
      return _result;
    }

    public static SpriteMojiList ParseFrom(global::System.IO.Stream input) {
                SpriteMojiList _result =new SpriteMojiList();
      _result.MergeFrom(input);
      return _result;
    }

    public static SpriteMojiList ParseFrom(pb::CodedInputStream input) {
                SpriteMojiList _result =new SpriteMojiList();
      _result.MergeFrom(input);
      return _result;
    }
    

    /// <summary>
    /// Reads tags until the input ends or an end-group marker arrives: 8 is field 1 as a varint and
    /// 18 is field 2 length-delimited. A later DummyData tag overwrites an earlier one, and unknown
    /// tags are skipped.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        // Field number 0 is invalid in the wire format, so a zero tag raises an exception instead
        // of being skipped.
        if (tag == 0) {
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }

          // An end-group marker ends this message and leaves the rest of the stream to the
          // enclosing reader.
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
                  // The list is recreated only if a caller set it to null; otherwise the reader
                  // gets the existing list.
                  if (Spritemojis == null)
                  {
                      Spritemojis = new global::System.Collections.Generic.List<global::Msg.SpriteMojiList.Types.SpriteMojiInfo>();
                  }
                  input.ReadMessageArray(tag, (global::System.Collections.Generic.IList<SpriteMojiList.Types.SpriteMojiInfo>)Spritemojis, global::Msg.SpriteMojiList.Types.SpriteMojiInfo.CreateInstance);
                  break;
            }
          }
      }
    }

    /// <summary>
    /// Writes in field-number order, leaving out zero scalars and null lists.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (DummyData != 0) {
        output.WriteInt32(1, DummyData);
      }
      if (Spritemojis != null)
      {
          if (Spritemojis != null)
          {
              output.WriteMessageArray<global::Msg.SpriteMojiList.Types.SpriteMojiInfo>(2, (global::System.Collections.Generic.IEnumerable<SpriteMojiList.Types.SpriteMojiInfo>)Spritemojis);
          }
      }
    }

    /// <summary>
    /// Mirrors WriteTo: DummyData = 5 costs 2 bytes (tag plus one varint byte), and each entry adds
    /// its tag, a length prefix and its own SerializedSize.
    /// </summary>
    private int CalcSerializedSize()
    {
      int serialize_size = 0;
      if (DummyData != 0) {
        serialize_size += pb::CodedOutputStream.ComputeInt32Size(1, DummyData);
      }
      if (Spritemojis != null)
      {
          if (Spritemojis != null)
          {
              foreach (SpriteMojiList.Types.SpriteMojiInfo element in Spritemojis)
              {
                  serialize_size += pb::CodedOutputStream.ComputeMessageSize(2,element);
              }
          }
      }
      return serialize_size;
    }
    /// <summary>
    /// Recomputed in full on every read, including every nested entry; no value is cached.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    #endregion

    #region MessageProcessor
    /// <summary>
    /// Passes this message to ResvMessage on the SpriteMojiManager singleton; call it only once
    /// MergeFrom has finished.
    /// </summary>
    public void Process()
    {
        SerializedMonoSingleton<SpriteMojiManager>.Instance.ResvMessage(this);
    }
    #endregion

    #region Nested types
    public static class Types {
    #region SpriteMojiInfo
    /// <summary>
    /// A single entry: a SortHeader (field 1), Mode, FontNo and Code as varints (fields 2 to 4),
    /// repeated floats (field 5) and repeated ints (field 6).
    /// </summary>
    public sealed class SpriteMojiInfo : pb::Message {
      private static readonly SpriteMojiInfo defaultInstance = new SpriteMojiInfo();
      /// <summary>
      /// Written whenever it is not null, even if empty; ReadMessage reads into this existing
      /// object.
      /// </summary>
      public SortHeader Header = new SortHeader();
      public int Mode;
      public int FontNo;
      public int Code;
      public global::System.Collections.Generic.List<float> Pos = new global::System.Collections.Generic.List<float>();
      /// <summary>
      /// Holds repeated int32 values under field 6, each written as its own varint rather than as a
      /// single value.
      /// </summary>
      public global::System.Collections.Generic.List<int> Color = new global::System.Collections.Generic.List<int>();

    public static SpriteMojiInfo CreateInstance()
    {
        SpriteMojiInfo _result = new SpriteMojiInfo();
        _result.Finish();
        return _result;
    }

    public static SpriteMojiInfo CreateEmpty()
    {
        return new SpriteMojiInfo();
    }
    
    public SpriteMojiInfo() { }

      public static SpriteMojiInfo DefaultInstance {
        get { return defaultInstance; }
      }
      
      
      /// <summary>
      /// Creates the instance through CreateInstance and fills it through MergeFrom.
      /// </summary>
      public static SpriteMojiInfo ParseFrom(byte[] data) {
                SpriteMojiInfo _result = CreateInstance();
        _result.MergeFrom(data);
        return _result;
      }

      public static SpriteMojiInfo ParseFrom(global::System.IO.Stream input) {
                SpriteMojiInfo _result = CreateInstance();
        _result.MergeFrom(input);
        return _result;
      }

      public static SpriteMojiInfo ParseFrom(pb::CodedInputStream input) {
                SpriteMojiInfo _result = CreateInstance();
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
      /// Same tag loop as the outer message: 10 is field 1 length-delimited, and 16, 24 and 32 are
      /// fields 2, 3 and 4 as varints. A repeated scalar tag keeps the last value.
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
                input.ReadInt32(ref FontNo);
                break;
              }
              case 32: {
                input.ReadInt32(ref Code);
                break;
              }
              // 42 is field 5 packed ((5 << 3) | 2) and 45 is field 5 as one fixed32 float ((5 <<
              // 3) | 5); both append through ReadFloatArray.
              case 42:
              case 45: {
                  if (Pos == null)
                  {
                      Pos = new global::System.Collections.Generic.List<float>();
                  }
                  input.ReadFloatArray(tag, (global::System.Collections.Generic.ICollection<float>)Pos);
                  break;
              }
              case 48:
              // 48 is field 6 as one varint ((6 << 3) | 0) and 50 is field 6 packed ((6 << 3) |
              // 2); both forms are accepted.
              case 50: {
                  if (Color == null)
                  {
                      Color = new global::System.Collections.Generic.List<int>();
                  }
                  input.ReadInt32Array(tag, (global::System.Collections.Generic.ICollection<int>)Color);
                  break;
              }
            }
        }
      }
      
      /// <summary>
      /// The header is written whenever it is not null, fields 2 to 4 only when nonzero, and the
      /// two lists by field number 5 then 6.
      /// </summary>
      public override void WriteTo(pb::CodedOutputStream output) {
          if (Header != null) {
              output.WriteMessage(1, Header);
          }
        if (Mode != 0) {
          output.WriteInt32(2, Mode);
        }
        if (FontNo != 0) {
          output.WriteInt32(3, FontNo);
        }
        if (Code != 0) {
          output.WriteInt32(4, Code);
        }
        if (Pos != null)
        {
            if (Pos != null)
            {
                output.WriteFloatArray(5, (global::System.Collections.Generic.IEnumerable<float>)Pos);
            }
        }
        if (Color != null)
        {
            if (Color != null)
            {
                output.WriteInt32Array(6, (global::System.Collections.Generic.IEnumerable<int>)Color);
            }
        }
      }
      
      /// <summary>
      /// Same conditions as WriteTo: Code = 300 costs 1 tag byte plus 2 varint bytes = 3, each Pos
      /// float adds 5, and each Color value adds 1 plus its varint length (255 adds 3; a negative
      /// value adds 11).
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
        if (FontNo != 0) {
          serialize_size += pb::CodedOutputStream.ComputeInt32Size(3, FontNo);
        }
        if (Code != 0) {
          serialize_size += pb::CodedOutputStream.ComputeInt32Size(4, Code);
        }
        if (Pos != null)
        {
            if (Pos != null)
            {
                foreach (float element in Pos)
                {
                    serialize_size += pb::CodedOutputStream.ComputeFloatSize(5,element);
                }
            }
        }
        if (Color != null)
        {
            if (Color != null)
            {
                foreach (int element in Color)
                {
                    serialize_size += pb::CodedOutputStream.ComputeInt32Size(6,element);
                }
            }
        }
        return serialize_size;
      }
      /// <summary>
      /// Recomputed on every read by CalcSerializedSize.
      /// </summary>
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }
      #endregion
    }
    #endregion
    #region FontInfo
    /// <summary>
    /// A message with a single repeated int32 field, field 1; it has no header and no scalars.
    /// </summary>
    public sealed class FontInfo : pb::Message {
      private static readonly FontInfo defaultInstance = new FontInfo();
      
      /// <summary>
      /// Repeated int32 values under field 1; an empty list adds nothing to the size.
      /// </summary>
      public global::System.Collections.Generic.List<int> FontName = new global::System.Collections.Generic.List<int>();

        /// <summary>
        /// Finish is empty, so this matches CreateEmpty.
        /// </summary>
        public static FontInfo CreateInstance()
        {
            FontInfo _result = new FontInfo();
            _result.Finish();
            return _result;
        }

        public static FontInfo CreateEmpty()
        {
            return new FontInfo();
        }
        
        public FontInfo() { }

      public static FontInfo DefaultInstance {
        get { return defaultInstance; }
      }
      
      
      /// <summary>
      /// Creates the instance through CreateInstance and fills it through MergeFrom.
      /// </summary>
      public static FontInfo ParseFrom(byte[] data) {
            FontInfo _result = CreateInstance();
        _result.MergeFrom(data);
        return _result;
      }

      public static FontInfo ParseFrom(global::System.IO.Stream input) {
            FontInfo _result = CreateInstance();
        _result.MergeFrom(input);
        return _result;
      }

      public static FontInfo ParseFrom(pb::CodedInputStream input) {
            FontInfo _result = CreateInstance();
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
      /// Accepts only field 1; every other tag is skipped and a zero tag is rejected.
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
              // 8 is field 1 as one varint ((1 << 3) | 0) and 10 is field 1 packed ((1 << 3) | 2);
              // both append to FontName.
              case 8:
              case 10: {
                  if (FontName == null)
                  {
                      FontName = new global::System.Collections.Generic.List<int>();
                  }
                  input.ReadInt32Array(tag, (global::System.Collections.Generic.ICollection<int>)FontName);
                  break;
              }
            }
        }
      }
      
      public override void WriteTo(pb::CodedOutputStream output) {
        if (FontName != null)
        {
            if (FontName != null)
            {
                output.WriteInt32Array(1, (global::System.Collections.Generic.IEnumerable<int>)FontName);
            }
        }
      }
      
      /// <summary>
      /// Sums ComputeInt32Size(1, v) for each value: 1 tag byte plus the varint length, so [1, 200]
      /// gives 2 + 3 = 5.
      /// </summary>
      private int CalcSerializedSize()
      {
        int serialize_size = 0;
        if (FontName != null)
        {
            if (FontName != null)
            {
                foreach (int element in FontName)
                {
                    serialize_size += pb::CodedOutputStream.ComputeInt32Size(1,element);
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
