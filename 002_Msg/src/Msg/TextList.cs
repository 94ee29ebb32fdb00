/*
 * Carries a list of font entries and a list of text entries and converts them to and from the
 * protocol-buffer wire format with hand-written tag switches. ParseFrom builds an instance and
 * MergeFrom fills its public fields tag by tag, building FontInfo and TextInfo elements through
 * their CreateInstance factories and their own MergeFrom. WriteTo and SerializedSize go over the
 * same fields under matching nonzero and non-null checks, so any field change must be made in
 * both. Process gives the parsed message to the TextManager singleton.
 */
using pb = global::Google.ProtocolBuffers;

namespace Msg {
  public sealed class TextList : pb::Message, IMessageProcessor {
    /// <summary>
    /// Returned to every caller of DefaultInstance; its lists are public and mutable, so a change
    /// made through one caller is seen by all.
    /// </summary>
    private static readonly TextList defaultInstance = new TextList();
    /// <summary>
    /// Wire field 1, a varint; left out when 0 and read back as 0.
    /// </summary>
    public int DummyData;
    /// <summary>
    /// Wire field 2; each element is one length-delimited FontInfo.
    /// </summary>
    public global::System.Collections.Generic.List<global::Msg.TextList.Types.FontInfo> Fonts = new global::System.Collections.Generic.List<global::Msg.TextList.Types.FontInfo>();
    /// <summary>
    /// Wire field 3; each element is one length-delimited TextInfo.
    /// </summary>
    public global::System.Collections.Generic.List<global::Msg.TextList.Types.TextInfo> Texts = new global::System.Collections.Generic.List<global::Msg.TextList.Types.TextInfo>();

    /// <summary>
    /// Finish is empty, so this returns the same thing as CreateEmpty.
    /// </summary>
    public static TextList CreateInstance()
    {
        TextList _result = new TextList();
        _result.Finish();
        return _result;
    }
    
    public static TextList CreateEmpty()
    {
        return new TextList();
    }

    public TextList() { }

    public static TextList DefaultInstance {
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
    /// Creates the instance with the constructor rather than CreateInstance, which is equivalent
    /// while Finish is empty, then fills it through MergeFrom.
    /// </summary>
    public static TextList ParseFrom(byte[] data) {
                TextList _result =new TextList();
      _result.MergeFrom(data);
      return _result;
    }

    public static TextList ParseFrom(global::System.IO.Stream input) {
                TextList _result =new TextList();
      _result.MergeFrom(input);
      return _result;
    }

    public static TextList ParseFrom(pb::CodedInputStream input) {
                TextList _result =new TextList();
      _result.MergeFrom(input);
      return _result;
    }
    
    /// <summary>
    /// Reads tags until the input ends or an end-group marker arrives: 8 is field 1 as a varint,
    /// and 18 and 26 are fields 2 and 3 length-delimited ((3 &lt;&lt; 3) | 2 = 26). A later
    /// DummyData overwrites an earlier one, and unknown tags are skipped.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        // Field number 0 is invalid in the wire format, so a zero tag raises an exception.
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
                  // receives the existing list.
                  if (Fonts == null)
                  {
                      Fonts = new global::System.Collections.Generic.List<global::Msg.TextList.Types.FontInfo>();
                  }
                  input.ReadMessageArray(tag, (global::System.Collections.Generic.IList<TextList.Types.FontInfo>)Fonts, global::Msg.TextList.Types.FontInfo.CreateInstance);
                  break;
            }
            case 26: {
                  // Same lazy allocation as Fonts, with TextInfo.CreateInstance as the element
                  // factory.
                  if (Texts == null)
                  {
                      Texts = new global::System.Collections.Generic.List<global::Msg.TextList.Types.TextInfo>();
                  }
                  input.ReadMessageArray(tag, (global::System.Collections.Generic.IList<TextList.Types.TextInfo>)Texts, global::Msg.TextList.Types.TextInfo.CreateInstance);
                  break;
            }
          }
      }
    }

    /// <summary>
    /// Writes field 1 when nonzero, then all fonts, then all texts, so fonts always come first in
    /// the output.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (DummyData != 0) {
        output.WriteInt32(1, DummyData);
      }
      if (Fonts != null)
      {
          if (Fonts != null)
          {
              output.WriteMessageArray<global::Msg.TextList.Types.FontInfo>(2, (global::System.Collections.Generic.IEnumerable<TextList.Types.FontInfo>)Fonts);
          }
      }
      if (Texts != null)
      {
          if (Texts != null)
          {
              output.WriteMessageArray<global::Msg.TextList.Types.TextInfo>(3, (global::System.Collections.Generic.IEnumerable<TextList.Types.TextInfo>)Texts);
          }
      }
    }

    /// <summary>
    /// Mirrors WriteTo: DummyData = 5 costs 2 bytes, and each font or text adds 1 tag byte, a
    /// length prefix and its own SerializedSize.
    /// </summary>
    private int CalcSerializedSize()
    {
      int serialize_size = 0;
      if (DummyData != 0) {
        serialize_size += pb::CodedOutputStream.ComputeInt32Size(1, DummyData);
      }
      if (Fonts != null)
      {
          if (Fonts != null)
          {
              foreach (TextList.Types.FontInfo element in Fonts)
              {
                  serialize_size += pb::CodedOutputStream.ComputeMessageSize(2, element);
              }
          }
      }
      if (Texts != null)
      {
          if (Texts != null)
          {
              foreach (TextList.Types.TextInfo element in Texts)
              {
                  serialize_size += pb::CodedOutputStream.ComputeMessageSize(3,element);
              }
          }
      }
      return serialize_size;
    }
    /// <summary>
    /// Recomputed on every read, through every nested entry; no value is cached.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    #endregion

    #region MessageProcessor
    /// <summary>
    /// Passes this message to ResvMessage on the TextManager singleton; call it only after
    /// MergeFrom has finished.
    /// </summary>
    public void Process()
    {
        SerializedMonoSingleton<TextManager>.Instance.ResvMessage(this);
    }
    #endregion

    #region Nested types
    public static class Types {
    #region FontInfo
    /// <summary>
    /// A separate class from the FontInfo nested in SpriteMojiList, even though the fields and wire
    /// layout are the same, so the C# type system does not treat them as interchangeable.
    /// </summary>
    public sealed class FontInfo : pb::Message {
      private static readonly FontInfo defaultInstance = new FontInfo();
      
      /// <summary>
      /// Repeated int32 values under field 1.
      /// </summary>
      public global::System.Collections.Generic.List<int> FontName = new global::System.Collections.Generic.List<int>();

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
      /// Accepts only field 1; every other nonzero tag is skipped.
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
      /// Sums ComputeInt32Size(1, v) for each value, so [3, 128] costs 2 + 3 = 5 bytes.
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
    #region TextInfo
    /// <summary>
    /// A single text entry: a SortHeader (field 1), Mode, FontNo and Scolor as varints (fields 2 to
    /// 4), two float lists (fields 5 and 6) and two int lists (fields 7 and 8).
    /// </summary>
    public sealed class TextInfo : pb::Message {
      private static readonly TextInfo defaultInstance = new TextInfo();
      /// <summary>
      /// Written whenever it is not null, even if empty; ReadMessage reads into this existing
      /// object.
      /// </summary>
      public SortHeader Header = new SortHeader();
      public int Mode;
      public int FontNo;
      public int Scolor;
      public global::System.Collections.Generic.List<float> Pos = new global::System.Collections.Generic.List<float>();
      public global::System.Collections.Generic.List<float> Viewport = new global::System.Collections.Generic.List<float>();
      public global::System.Collections.Generic.List<int> Vcolor = new global::System.Collections.Generic.List<int>();
      /// <summary>
      /// Repeated int32 values under field 8, each counted by its own varint length.
      /// </summary>
      public global::System.Collections.Generic.List<int> Codes = new global::System.Collections.Generic.List<int>();

      /// <summary>
      /// Finish is empty, so this matches CreateEmpty; TextList's MergeFrom uses it to build each
      /// element.
      /// </summary>
      public static TextInfo CreateInstance()
      {
          TextInfo _result = new TextInfo();
          _result.Finish();
          return _result;
      }

      public static TextInfo CreateEmpty()
      {
          return new TextInfo();
      }

        public TextInfo() { }

      public static TextInfo DefaultInstance {
        get { return defaultInstance; }
      }
      

      /// <summary>
      /// Creates the instance through CreateInstance and fills it through MergeFrom.
      /// </summary>
      public static TextInfo ParseFrom(byte[] data) {
                TextInfo _result = CreateInstance();
        _result.MergeFrom(data);
        return _result;
      }

      public static TextInfo ParseFrom(global::System.IO.Stream input) {
                TextInfo _result = CreateInstance();
        _result.MergeFrom(input);
        return _result;
      }

      public static TextInfo ParseFrom(pb::CodedInputStream input) {
                TextInfo _result = CreateInstance();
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
      /// fields 2 to 4 as varints. Each repeated field accepts two tags, one for each encoding.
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
                input.ReadInt32(ref Scolor);
                break;
              }
              // 42 is field 5 packed ((5 << 3) | 2) and 45 is field 5 as one fixed32 float ((5 <<
              // 3) | 5).
              case 42:
              case 45: {
                  if (Pos == null)
                  {
                      Pos = new global::System.Collections.Generic.List<float>();
                  }
                  input.ReadFloatArray(tag, (global::System.Collections.Generic.ICollection<float>)Pos);
                  break;
              }
              // 50 is field 6 packed ((6 << 3) | 2) and 53 is field 6 as one fixed32 float ((6 <<
              // 3) | 5).
              case 50:
              case 53: {
                  if (Viewport == null)
                  {
                      Viewport = new global::System.Collections.Generic.List<float>();
                  }
                  input.ReadFloatArray(tag, (global::System.Collections.Generic.ICollection<float>)Viewport);
                  break;
              }
              // 56 is field 7 as one varint ((7 << 3) | 0) and 58 is field 7 packed ((7 << 3) |
              // 2).
              case 56:
              case 58: {
                  if (Vcolor == null)
                  {
                      Vcolor = new global::System.Collections.Generic.List<int>();
                  }
                  input.ReadInt32Array(tag, (global::System.Collections.Generic.ICollection<int>)Vcolor);
                  break;
              }
              // 64 is field 8 as one varint ((8 << 3) | 0) and 66 is field 8 packed ((8 << 3) |
              // 2).
              case 64:
              case 66: {
                  if (Codes == null)
                  {
                      Codes = new global::System.Collections.Generic.List<int>();
                  }
                  input.ReadInt32Array(tag, (global::System.Collections.Generic.ICollection<int>)Codes);
                  break;
              }
            }
        }
      }
      
      /// <summary>
      /// Writes the header whenever it is not null, the three scalars only when nonzero, then the
      /// lists in field order 5 to 8.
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
        if (Scolor != 0) {
          output.WriteInt32(4, Scolor);
        }
        if (Pos != null)
        {
            if (Pos != null)
            {
                output.WriteFloatArray(5, (global::System.Collections.Generic.IEnumerable<float>)Pos);
            }
        }
        if (Viewport != null)
        {
            if (Viewport != null)
            {
                output.WriteFloatArray(6, (global::System.Collections.Generic.IEnumerable<float>)Viewport);
            }
        }
        if (Vcolor != null)
        {
            if (Vcolor != null)
            {
                output.WriteInt32Array(7, (global::System.Collections.Generic.IEnumerable<int>)Vcolor);
            }
        }
        if (Codes != null)
        {
            if (Codes != null)
            {
                output.WriteInt32Array(8, (global::System.Collections.Generic.IEnumerable<int>)Codes);
            }
        }
      }
      
      /// <summary>
      /// Follows WriteTo's conditions: two Pos floats add 2 × (1 + 4) = 10, and Codes [65, 200] add
      /// (1 + 1) + (1 + 2) = 5; a negative int adds 11.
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
        if (Scolor != 0) {
          serialize_size += pb::CodedOutputStream.ComputeInt32Size(4, Scolor);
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
        if (Viewport != null)
        {
            if (Viewport != null)
            {
                foreach (float element in Viewport)
                {
                    serialize_size += pb::CodedOutputStream.ComputeFloatSize(6,element);
                }
            }
        }
        if (Vcolor != null)
        {
            if (Vcolor != null)
            {
                foreach (int element in Vcolor)
                {
                    serialize_size += pb::CodedOutputStream.ComputeInt32Size(7,element);
                }
            }
        }
        if (Codes != null)
        {
            if (Codes != null)
            {
                foreach (int element in Codes)
                {
                    serialize_size += pb::CodedOutputStream.ComputeInt32Size(8,element);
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
    }
    #endregion
  }

}
