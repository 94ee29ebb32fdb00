/*
 * Defines two protocol-buffer message trees, SpriteBurstList and SpriteTextList, each with nested
 * element types, that are parsed from bytes, streams or coded streams and written back in the same
 * tagged wire format. Parsing runs ParseFrom, then CreateInstance, then MergeFrom, which switches
 * on each raw tag, fills the public fields and appends to lists. Nested elements are handed to
 * their own MergeFrom through ReadMessage or ReadMessageArray. Writing goes through WriteTo, and
 * SerializedSize recomputes the byte count by the same field-by-field rules. Once a top-level list
 * is built, its Process method passes it to a singleton manager's ResvMessage.
 */
namespace Msg {
  /// <summary>
  /// Top-level message holding a list of SpriteBurstListInfo entries and one int field; it
  /// implements IMessageProcessor so a received instance can route itself through Process.
  /// </summary>
  public sealed class SpriteBurstList : global::Google.ProtocolBuffers.Message, IMessageProcessor {
    /// <summary>
    /// Single shared instance returned by DefaultInstance; its fields are public and mutable, so
    /// any change made through it is seen by every caller of DefaultInstance.
    /// </summary>
    private static readonly SpriteBurstList defaultInstance = new SpriteBurstList();
    
    /// <summary>
    /// Factory used by every ParseFrom overload; unlike CreateEmpty it runs Finish, which is empty
    /// here, so both currently yield identical objects whose lists are non-null and empty.
    /// </summary>
    public static SpriteBurstList CreateInstance() {
      SpriteBurstList message = new SpriteBurstList();
      message.Finish();
      return message;
    }
    
    public static SpriteBurstList CreateEmpty() {
      return new SpriteBurstList();
    }

    public static SpriteBurstList DefaultInstance {
      get { return defaultInstance; }
    }
    
    /// <summary>
    /// Wire field 1 (tag 8, varint); a zero value is never written, so a receiver sees 0 whether
    /// the sender set 0 or left it alone.
    /// </summary>
    public int DummyData = 0;
    /// <summary>
    /// Wire field 2 (tag 18, length-delimited); each occurrence on the wire appends entries, so
    /// merging the same data twice doubles the list rather than replacing it.
    /// </summary>
    public global::System.Collections.Generic.List<global::Msg.SpriteBurstList.Types.SpriteBurstListInfo> Sprites = new global::System.Collections.Generic.List<global::Msg.SpriteBurstList.Types.SpriteBurstListInfo>();
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    /// <summary>
    /// Always starts from a fresh instance, so nothing carries over between parses; calling
    /// MergeFrom on an existing object instead would append to its lists.
    /// </summary>
    public static global::Msg.SpriteBurstList ParseFrom(byte[] data) {
      SpriteBurstList message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    
    public static global::Msg.SpriteBurstList ParseFrom(global::System.IO.Stream input)
    {
      SpriteBurstList message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    
    public static global::Msg.SpriteBurstList ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      SpriteBurstList message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    
    /// <summary>
    /// Reads tags until the input ends; each tag is the field number shifted left three bits OR'd
    /// with the wire type, so 18 = (2 &lt;&lt; 3) | 2 means field 2, length-delimited.
    /// </summary>
    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          // Tag 0 can never be a valid field key, so parsing stops with
          // InvalidProtocolBufferException instead of misreading the rest of the input.
          case 0: {
            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag means this message was embedded as a group and its end is reached,
            // so control returns to the caller; any other unknown tag is skipped, letting data
            // with extra fields still parse.
            if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            // Overwrites rather than accumulates: if field 1 appears twice, the last value wins.
            input.ReadInt32(ref DummyData);
            break;
          }
          case 18: {
            // The list is only rebuilt if a caller set it to null; otherwise new elements are
            // appended after any already present.
            if (Sprites == null) {
              Sprites = new global::System.Collections.Generic.List<global::Msg.SpriteBurstList.Types.SpriteBurstListInfo>();
            }
            // Each element is built with SpriteBurstListInfo.CreateInstance and then filled by
            // that type's MergeFrom from its length-delimited bytes.
            input.ReadMessageArray(tag, Sprites, global::Msg.SpriteBurstList.Types.SpriteBurstListInfo.CreateInstance);
            break;
          }
        }
      }
    }
    
    /// <summary>
    /// Writes fields in ascending field-number order, skipping a zero DummyData; the Sprites list
    /// is handed to the writer even when it is empty.
    /// </summary>
    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      {
        if (DummyData != 0) {
          output.WriteInt32(1, DummyData);
        }
        if (Sprites != null) {
          output.WriteMessageArray(2, Sprites);
        }
      }
    }
    
    /// <summary>
    /// Not cached: every read walks all lists again, so reading it repeatedly on a large message
    /// repeats the full traversal each time.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Sums tag plus payload for each field; for example DummyData = 5 costs 1 tag byte + 1 varint
    /// byte = 2, while a negative value is sign-extended to ten varint bytes, giving 11.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
        if (DummyData != 0) {
          size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, DummyData);
        }
        if (Sprites != null) {
          foreach (global::Msg.SpriteBurstList.Types.SpriteBurstListInfo element in Sprites) {
            // Each element costs its field-2 tag, a length prefix and its own SerializedSize, so
            // this recurses into every SpriteBurstListInfo.
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, element);
          }
        }
      return size;
    }
    
    #pragma warning disable 1591, 0612
    #region Nested types
    public static class Types {

    /// <summary>
    /// One burst entry, stored as an element of SpriteBurstList.Sprites: a SortHeader, an int, a
    /// list of floats and a list of ints.
    /// </summary>
    public sealed class SpriteBurstListInfo : global::Google.ProtocolBuffers.Message {
      private static readonly SpriteBurstList.Types.SpriteBurstListInfo defaultInstance = new SpriteBurstListInfo();
      
      public static SpriteBurstListInfo CreateInstance() {
        SpriteBurstListInfo message = new SpriteBurstListInfo();
        message.Finish();
        return message;
      }
      
      public static SpriteBurstListInfo CreateEmpty() {
        return new SpriteBurstListInfo();
      }

      public static SpriteBurstListInfo DefaultInstance {
        get { return defaultInstance; }
      }
      
      public int CaptureType = 0;
      /// <summary>
      /// Starts as a non-null, empty SortHeader, so WriteTo emits field 1 for every entry unless a
      /// caller sets it to null.
      /// </summary>
      public global::Msg.SortHeader Header = new global::Msg.SortHeader();
      /// <summary>
      /// Wire field 3 of floats, accepted in either packed form (tag 26) or one-float-per-tag form
      /// (tag 29).
      /// </summary>
      public global::System.Collections.Generic.List<float> Posuv = new global::System.Collections.Generic.List<float>();
      /// <summary>
      /// Wire field 4 of ints, accepted as single varints (tag 32) or as a packed block (tag 34).
      /// </summary>
      public global::System.Collections.Generic.List<int> Color = new global::System.Collections.Generic.List<int>();
      
      public override void Init() {
      }
      
      public override void Finish() {
      }
      
      public static global::Msg.SpriteBurstList.Types.SpriteBurstListInfo ParseFrom(byte[] data) {
        SpriteBurstListInfo message = CreateInstance();
        message.MergeFrom(data);
        return message;
      }
      
      public static global::Msg.SpriteBurstList.Types.SpriteBurstListInfo ParseFrom(global::System.IO.Stream input)
      {
        SpriteBurstListInfo message = CreateInstance();
        message.MergeFrom(input);
        return message;
      }
      
      public static global::Msg.SpriteBurstList.Types.SpriteBurstListInfo ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
        SpriteBurstListInfo message = CreateInstance();
        message.MergeFrom(input);
        return message;
      }
      
      /// <summary>
      /// Uses the same tag-0, end-group and skip rules as the outer message, with one case per
      /// field of this entry.
      /// </summary>
      public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
        uint tag = 0;
        while (input.ReadTag(ref tag)) {
          switch (tag) {
            case 0: {
              throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            case 10: {
              // Reads into the existing Header object instead of assigning a new one, so values
              // already on it stay unless the incoming data overwrites them.
              input.ReadMessage(Header);
              break;
            }
            case 16: {
              input.ReadInt32(ref CaptureType);
              break;
            }
            // 26 is (3 << 3) | 2, a length-delimited packed run of floats; 29 is (3 << 3) | 5, a
            // single 32-bit float; both reach the same reader, which appends to Posuv.
            case 26:
            case 29: {
              if (Posuv == null) {
                Posuv = new global::System.Collections.Generic.List<float>();
              }
              input.ReadFloatArray(tag, Posuv);
              break;
            }
            // 32 is (4 << 3) | 0 for one varint and 34 is (4 << 3) | 2 for a packed run; accepting
            // both keeps parsing working whichever encoding the sender used.
            case 32:
            case 34: {
              if (Color == null) {
                Color = new global::System.Collections.Generic.List<int>();
              }
              input.ReadInt32Array(tag, Color);
              break;
            }
          }
        }
      }
      
      /// <summary>
      /// Writes Header, then CaptureType if non-zero, then Posuv and Color if non-null, keeping
      /// ascending field-number order.
      /// </summary>
      public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
        {
          if (Header != null) {
            output.WriteMessage(1, Header);
          }
          if (CaptureType != 0) {
            output.WriteInt32(2, CaptureType);
          }
          if (Posuv != null) {
            output.WriteFloatArray(3, Posuv);
          }
          if (Color != null) {
            output.WriteInt32Array(4, Color);
          }
        }
      }
      
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }

      /// <summary>
      /// For example, Posuv holding three floats adds 3 × (1 tag byte + 4 bytes) = 15, because each
      /// element is sized with its own field-3 tag.
      /// </summary>
      private int CalcSerializedSize() {
        int size = 0;
          if (Header != null) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, Header);
          }
          if (CaptureType != 0) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, CaptureType);
          }
          if (Posuv != null) {
            foreach (float element in Posuv) {
              size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(3, element);
            }
          }
          if (Color != null) {
            foreach (int element in Color) {
              // Each int is sized with its own field-4 tag; a negative colour value costs 1 + 10 =
              // 11 bytes.
              size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, element);
            }
          }
        return size;
      }
      
    }
    
    }
    #endregion
    #pragma warning restore 1591, 0612
    /// <summary>
    /// Routes this parsed message to the SpriteBurstManager singleton's ResvMessage, passing this
    /// instance itself.
    /// </summary>
    public void Process() {
      SerializedMonoSingleton<SpriteBurstManager>.Instance.ResvMessage(this);
    }
  }

  /// <summary>
  /// Top-level message carrying a font table, a list of sprite-text entries and one int; Process
  /// forwards it to SpriteTextManager.
  /// </summary>
  public sealed class SpriteTextList : global::Google.ProtocolBuffers.Message, IMessageProcessor {
    private static readonly SpriteTextList defaultInstance = new SpriteTextList();
    
    public static SpriteTextList CreateInstance() {
      SpriteTextList message = new SpriteTextList();
      message.Finish();
      return message;
    }
    
    public static SpriteTextList CreateEmpty() {
      return new SpriteTextList();
    }

    public static SpriteTextList DefaultInstance {
      get { return defaultInstance; }
    }
    
    public int DummyData = 0;
    /// <summary>
    /// Wire field 2 (tag 18); FontInfo entries appended on each occurrence.
    /// </summary>
    public global::System.Collections.Generic.List<global::Msg.SpriteTextList.Types.FontInfo> Fonts = new global::System.Collections.Generic.List<global::Msg.SpriteTextList.Types.FontInfo>();
    /// <summary>
    /// Wire field 3 (tag 26); each SpriteTextInfo holds its own list of SpriteTextOneInfo, so
    /// parsing recurses three message levels deep.
    /// </summary>
    public global::System.Collections.Generic.List<global::Msg.SpriteTextList.Types.SpriteTextInfo> Spritetexts = new global::System.Collections.Generic.List<global::Msg.SpriteTextList.Types.SpriteTextInfo>();
    
    public override void Init() {
    }
    
    public override void Finish() {
    }
    
    public static global::Msg.SpriteTextList ParseFrom(byte[] data) {
      SpriteTextList message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    
    public static global::Msg.SpriteTextList ParseFrom(global::System.IO.Stream input)
    {
      SpriteTextList message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    
    public static global::Msg.SpriteTextList ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      SpriteTextList message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    
    /// <summary>
    /// Same loop as SpriteBurstList.MergeFrom with one more message list; both list fields take
    /// only a length-delimited tag, since message elements have no packed form.
    /// </summary>
    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadInt32(ref DummyData);
            break;
          }
          case 18: {
            if (Fonts == null) {
              Fonts = new global::System.Collections.Generic.List<global::Msg.SpriteTextList.Types.FontInfo>();
            }
            // Appends FontInfo elements created by FontInfo.CreateInstance and filled by
            // FontInfo.MergeFrom.
            input.ReadMessageArray(tag, Fonts, global::Msg.SpriteTextList.Types.FontInfo.CreateInstance);
            break;
          }
          case 26: {
            if (Spritetexts == null) {
              Spritetexts = new global::System.Collections.Generic.List<global::Msg.SpriteTextList.Types.SpriteTextInfo>();
            }
            input.ReadMessageArray(tag, Spritetexts, global::Msg.SpriteTextList.Types.SpriteTextInfo.CreateInstance);
            break;
          }
        }
      }
    }
    
    /// <summary>
    /// Emits DummyData only when non-zero, then Fonts, then Spritetexts, in field-number order.
    /// </summary>
    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      {
        if (DummyData != 0) {
          output.WriteInt32(1, DummyData);
        }
        if (Fonts != null) {
          output.WriteMessageArray(2, Fonts);
        }
        if (Spritetexts != null) {
          output.WriteMessageArray(3, Spritetexts);
        }
      }
    }
    
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// For example, DummyData = 1 plus one FontInfo with an empty FontName gives 2 + (1 tag + 1
    /// length byte + 0) = 4 bytes.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
        if (DummyData != 0) {
          size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, DummyData);
        }
        if (Fonts != null) {
          foreach (global::Msg.SpriteTextList.Types.FontInfo element in Fonts) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, element);
          }
        }
        if (Spritetexts != null) {
          foreach (global::Msg.SpriteTextList.Types.SpriteTextInfo element in Spritetexts) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, element);
          }
        }
      return size;
    }
    
    #pragma warning disable 1591, 0612
    #region Nested types
    public static class Types {

    /// <summary>
    /// Font entry holding only one int list in field 1.
    /// </summary>
    public sealed class FontInfo : global::Google.ProtocolBuffers.Message {
      private static readonly SpriteTextList.Types.FontInfo defaultInstance = new FontInfo();
      
      public static FontInfo CreateInstance() {
        FontInfo message = new FontInfo();
        message.Finish();
        return message;
      }
      
      public static FontInfo CreateEmpty() {
        return new FontInfo();
      }

      public static FontInfo DefaultInstance {
        get { return defaultInstance; }
      }
      
      /// <summary>
      /// Ints read from tag 8 (single varint) or tag 10 (packed block), appended in arrival order.
      /// </summary>
      public global::System.Collections.Generic.List<int> FontName = new global::System.Collections.Generic.List<int>();
      
      public override void Init() {
      }
      
      public override void Finish() {
      }
      
      public static global::Msg.SpriteTextList.Types.FontInfo ParseFrom(byte[] data) {
        FontInfo message = CreateInstance();
        message.MergeFrom(data);
        return message;
      }
      
      public static global::Msg.SpriteTextList.Types.FontInfo ParseFrom(global::System.IO.Stream input)
      {
        FontInfo message = CreateInstance();
        message.MergeFrom(input);
        return message;
      }
      
      public static global::Msg.SpriteTextList.Types.FontInfo ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
        FontInfo message = CreateInstance();
        message.MergeFrom(input);
        return message;
      }
      
      public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
        uint tag = 0;
        while (input.ReadTag(ref tag)) {
          switch (tag) {
            case 0: {
              throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            case 8:
            case 10: {
              if (FontName == null) {
                FontName = new global::System.Collections.Generic.List<int>();
              }
              input.ReadInt32Array(tag, FontName);
              break;
            }
          }
        }
      }
      
      public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
        {
          if (FontName != null) {
            output.WriteInt32Array(1, FontName);
          }
        }
      }
      
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }

      /// <summary>
      /// An empty or null list sizes to 0, so an empty FontInfo still costs its tag and a zero
      /// length byte inside the parent.
      /// </summary>
      private int CalcSerializedSize() {
        int size = 0;
          if (FontName != null) {
            foreach (int element in FontName) {
              size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, element);
            }
          }
        return size;
      }
      
    }
    
    /// <summary>
    /// A single text element with two ints plus float and int lists; used as the element type of
    /// SpriteTextInfo.Texts.
    /// </summary>
    public sealed class SpriteTextOneInfo : global::Google.ProtocolBuffers.Message {
      private static readonly SpriteTextList.Types.SpriteTextOneInfo defaultInstance = new SpriteTextOneInfo();
      
      public static SpriteTextOneInfo CreateInstance() {
        SpriteTextOneInfo message = new SpriteTextOneInfo();
        message.Finish();
        return message;
      }
      
      public static SpriteTextOneInfo CreateEmpty() {
        return new SpriteTextOneInfo();
      }

      public static SpriteTextOneInfo DefaultInstance {
        get { return defaultInstance; }
      }
      
      /// <summary>
      /// Wire field 1 (tag 8); written only when non-zero.
      /// </summary>
      public int Code = 0;
      /// <summary>
      /// Wire field 2 (tag 16); written only when non-zero.
      /// </summary>
      public int Mode = 0;
      public global::System.Collections.Generic.List<float> Pos = new global::System.Collections.Generic.List<float>();
      public global::System.Collections.Generic.List<int> Color = new global::System.Collections.Generic.List<int>();
      
      public override void Init() {
      }
      
      public override void Finish() {
      }
      
      public static global::Msg.SpriteTextList.Types.SpriteTextOneInfo ParseFrom(byte[] data) {
        SpriteTextOneInfo message = CreateInstance();
        message.MergeFrom(data);
        return message;
      }
      
      public static global::Msg.SpriteTextList.Types.SpriteTextOneInfo ParseFrom(global::System.IO.Stream input)
      {
        SpriteTextOneInfo message = CreateInstance();
        message.MergeFrom(input);
        return message;
      }
      
      public static global::Msg.SpriteTextList.Types.SpriteTextOneInfo ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
        SpriteTextOneInfo message = CreateInstance();
        message.MergeFrom(input);
        return message;
      }
      
      public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
        uint tag = 0;
        while (input.ReadTag(ref tag)) {
          switch (tag) {
            case 0: {
              throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            case 8: {
              input.ReadInt32(ref Code);
              break;
            }
            case 16: {
              input.ReadInt32(ref Mode);
              break;
            }
            // Same dual-tag scheme as SpriteBurstListInfo.Posuv: 26 for a packed run, 29 for one
            // float, both appended to Pos.
            case 26:
            case 29: {
              if (Pos == null) {
                Pos = new global::System.Collections.Generic.List<float>();
              }
              input.ReadFloatArray(tag, Pos);
              break;
            }
            // Tag 32 carries one varint and 34 a packed block; both append to Color.
            case 32:
            case 34: {
              if (Color == null) {
                Color = new global::System.Collections.Generic.List<int>();
              }
              input.ReadInt32Array(tag, Color);
              break;
            }
          }
        }
      }
      
      /// <summary>
      /// Zero Code and Mode are omitted, so a reader of this type ends up with 0 for them either
      /// way.
      /// </summary>
      public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
        {
          if (Code != 0) {
            output.WriteInt32(1, Code);
          }
          if (Mode != 0) {
            output.WriteInt32(2, Mode);
          }
          if (Pos != null) {
            output.WriteFloatArray(3, Pos);
          }
          if (Color != null) {
            output.WriteInt32Array(4, Color);
          }
        }
      }
      
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }

      /// <summary>
      /// For example, Code = 65, Mode = 0, two floats in Pos and an empty Color give (1 + 1) + 0 +
      /// 2 × 5 + 0 = 12 bytes.
      /// </summary>
      private int CalcSerializedSize() {
        int size = 0;
          if (Code != 0) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Code);
          }
          if (Mode != 0) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Mode);
          }
          if (Pos != null) {
            foreach (float element in Pos) {
              size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(3, element);
            }
          }
          if (Color != null) {
            foreach (int element in Color) {
              size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, element);
            }
          }
        return size;
      }
      
    }
    
    /// <summary>
    /// Entry in SpriteTextList.Spritetexts: a SortHeader, three ints, a list of int codes and a
    /// nested list of SpriteTextOneInfo.
    /// </summary>
    public sealed class SpriteTextInfo : global::Google.ProtocolBuffers.Message {
      private static readonly SpriteTextList.Types.SpriteTextInfo defaultInstance = new SpriteTextInfo();
      
      public static SpriteTextInfo CreateInstance() {
        SpriteTextInfo message = new SpriteTextInfo();
        message.Finish();
        return message;
      }
      
      public static SpriteTextInfo CreateEmpty() {
        return new SpriteTextInfo();
      }

      public static SpriteTextInfo DefaultInstance {
        get { return defaultInstance; }
      }
      
      public int Mode = 0;
      public int FontNo = 0;
      public int CameraNo = 0;
      /// <summary>
      /// Non-null by default, like SpriteBurstListInfo.Header, so it is written for every entry
      /// unless set to null.
      /// </summary>
      public global::Msg.SortHeader Header = new global::Msg.SortHeader();
      /// <summary>
      /// Wire field 5, read from tag 40 (single varint) or tag 42 (packed block).
      /// </summary>
      public global::System.Collections.Generic.List<int> Codes = new global::System.Collections.Generic.List<int>();
      /// <summary>
      /// Wire field 6, tag 50 = (6 &lt;&lt; 3) | 2; each element arrives as a length-delimited
      /// SpriteTextOneInfo.
      /// </summary>
      public global::System.Collections.Generic.List<global::Msg.SpriteTextList.Types.SpriteTextOneInfo> Texts = new global::System.Collections.Generic.List<global::Msg.SpriteTextList.Types.SpriteTextOneInfo>();
      
      public override void Init() {
      }
      
      public override void Finish() {
      }
      
      public static global::Msg.SpriteTextList.Types.SpriteTextInfo ParseFrom(byte[] data) {
        SpriteTextInfo message = CreateInstance();
        message.MergeFrom(data);
        return message;
      }
      
      public static global::Msg.SpriteTextList.Types.SpriteTextInfo ParseFrom(global::System.IO.Stream input)
      {
        SpriteTextInfo message = CreateInstance();
        message.MergeFrom(input);
        return message;
      }
      
      public static global::Msg.SpriteTextList.Types.SpriteTextInfo ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
        SpriteTextInfo message = CreateInstance();
        message.MergeFrom(input);
        return message;
      }
      
      /// <summary>
      /// Header (tag 10) is read into the existing object, the three ints overwrite on repeat, and
      /// Codes and Texts append.
      /// </summary>
      public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
        uint tag = 0;
        while (input.ReadTag(ref tag)) {
          switch (tag) {
            case 0: {
              throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                return;
              }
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
              input.ReadInt32(ref CameraNo);
              break;
            }
            case 40:
            case 42: {
              if (Codes == null) {
                Codes = new global::System.Collections.Generic.List<int>();
              }
              input.ReadInt32Array(tag, Codes);
              break;
            }
            case 50: {
              if (Texts == null) {
                Texts = new global::System.Collections.Generic.List<global::Msg.SpriteTextList.Types.SpriteTextOneInfo>();
              }
              input.ReadMessageArray(tag, Texts, global::Msg.SpriteTextList.Types.SpriteTextOneInfo.CreateInstance);
              break;
            }
          }
        }
      }
      
      /// <summary>
      /// Writes Header, the three ints when non-zero, then Codes and Texts, in ascending
      /// field-number order.
      /// </summary>
      public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
        {
          if (Header != null) {
            output.WriteMessage(1, Header);
          }
          if (Mode != 0) {
            output.WriteInt32(2, Mode);
          }
          if (FontNo != 0) {
            output.WriteInt32(3, FontNo);
          }
          if (CameraNo != 0) {
            output.WriteInt32(4, CameraNo);
          }
          if (Codes != null) {
            output.WriteInt32Array(5, Codes);
          }
          if (Texts != null) {
            output.WriteMessageArray(6, Texts);
          }
        }
      }
      
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }

      /// <summary>
      /// Recursive: each Texts element adds its own size plus tag and length prefix; for example
      /// FontNo = 3 and CameraNo = 1 add 2 bytes each.
      /// </summary>
      private int CalcSerializedSize() {
        int size = 0;
          if (Header != null) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, Header);
          }
          if (Mode != 0) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(2, Mode);
          }
          if (FontNo != 0) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, FontNo);
          }
          if (CameraNo != 0) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, CameraNo);
          }
          if (Codes != null) {
            foreach (int element in Codes) {
              size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, element);
            }
          }
          if (Texts != null) {
            foreach (global::Msg.SpriteTextList.Types.SpriteTextOneInfo element in Texts) {
              size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(6, element);
            }
          }
        return size;
      }
      
    }
    
    }
    #endregion
    #pragma warning restore 1591, 0612
    /// <summary>
    /// Hands this parsed instance to the SpriteTextManager singleton's ResvMessage.
    /// </summary>
    public void Process() {
      SerializedMonoSingleton<SpriteTextManager>.Instance.ResvMessage(this);
    }
  }
  
}
