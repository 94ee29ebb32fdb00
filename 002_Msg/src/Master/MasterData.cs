/*
 * Defines flat protocol-buffer message classes whose fields are strings, 32-bit integers and one
 * enum. Each class reads fields in MergeFrom by matching the whole wire tag, which is the field
 * number shifted left three bits plus the wire type. Each writes its fields back in WriteTo and
 * reports the byte count through SerializedSize, which uses a private size routine whose
 * conditions mirror WriteTo. A field holding an empty string, zero or the zero enum value is never
 * written, so it reads back as the initializer value. ParseFrom builds an instance with
 * CreateInstance and then merges the input into it.
 */
using System;
using System.IO;
using Google.ProtocolBuffers;

namespace Master {
    /// <summary>
    /// Holds a text entry keyed by Id with a language value. Lang is declared first but is field 5
    /// on the wire, so declaration order says nothing about wire order.
    /// </summary>
    public sealed class I18nMessage : Google.ProtocolBuffers.Message {
      /// <summary>
      /// Single shared instance returned by DefaultInstance. Its fields are public and mutable, so
      /// any change made through it is seen by every caller that reads DefaultInstance.
      /// </summary>
      private static readonly Master.I18nMessage defaultInstance = new Master.I18nMessage();
      
      /// <summary>
      /// The zero value of LangType counts as unset: WriteTo and the size routine both skip it.
      /// </summary>
      public Master.LangType Lang;
      /// <summary>
      /// Strings start as empty rather than null, which is the value the != "" checks in WriteTo
      /// and the size routine treat as unset.
      /// </summary>
      public string Id = "";
      public string Text = "";
      public string Tag = "";
      public string Variant = "";
      public I18nMessage() {}
      /// <summary>
      /// Constructs the object and then calls Finish. ParseFrom always goes through this path.
      /// </summary>
      public static Master.I18nMessage CreateInstance() {
        Master.I18nMessage obj = new Master.I18nMessage();
        obj.Finish();
        return obj;
      }
      /// <summary>
      /// Returns a new instance without calling Finish; while Finish stays empty, this matches
      /// CreateInstance.
      /// </summary>
      public static Master.I18nMessage CreateEmpty() {
        return new Master.I18nMessage();
      }

      public static Master.I18nMessage DefaultInstance {
        get { return defaultInstance; }
      }

      public override void Init() {
      }

      /// <summary>
      /// Empty. Because CreateInstance calls it, any logic added here would run for every instance
      /// built by ParseFrom, but not for CreateEmpty or the plain constructor.
      /// </summary>
      public override void Finish() {
      }
      
      /// <summary>
      /// Starts from a fresh instance, so any field absent from data stays at its initializer (""
      /// or zero).
      /// </summary>
      public static Master.I18nMessage ParseFrom(byte[] data) {
        Master.I18nMessage obj = CreateInstance();
        obj.MergeFrom(data);
        return obj;
      }
      public static Master.I18nMessage ParseFrom(Stream input) {
        Master.I18nMessage obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      public static Master.I18nMessage ParseFrom(CodedInputStream input) {
        Master.I18nMessage obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      
      /// <summary>
      /// Loops while ReadTag reports another tag and dispatches on the whole tag value. A known
      /// field number arriving with an unexpected wire type therefore lands in default and is
      /// skipped rather than parsed. A field read overwrites the current value; if the same field
      /// appears twice the last one wins, and fields not present keep whatever the instance already
      /// held.
      /// </summary>
      public override void MergeFrom(CodedInputStream input) {
        uint tag = 0;
        while (input.ReadTag(ref tag)) {
          switch (tag) {
            // Tag zero is never valid in the wire format, so parsing stops with an exception
            // instead of continuing.
            case 0: {
              throw InvalidProtocolBufferException.InvalidTag();
            }
            // Unknown fields are skipped and not stored, so WriteTo will not reproduce them. An
            // end-group tag ends this merge so that a reader of an enclosing group can continue.
            default: {
              if (WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            
            // Tag 10 is field 1 with wire type 2 (length-delimited), since 1 << 3 | 2 = 10. Tags
            // 18, 26 and 34 follow the same rule for fields 2, 3 and 4.
            case 10: {
              input.ReadString(ref Id);
              break;
            }
            case 18: {
              input.ReadString(ref Text);
              break;
            }
            case 26: {
              input.ReadString(ref Tag);
              break;
            }
            case 34: {
              input.ReadString(ref Variant);
              break;
            }
            // Tag 40 is field 5 with wire type 0 (varint), since 5 << 3 | 0 = 40.
            case 40: {
              input.ReadEnum(ref Lang);
              break;
            }
          }
        }
      }
      
      /// <summary>
      /// Writes fields in field-number order, each only when it differs from its default. Any
      /// condition changed here must be changed the same way in CalcSerializedSize, or
      /// SerializedSize will disagree with the bytes actually written.
      /// </summary>
      public override void WriteTo(CodedOutputStream output) {
        if (Id != "") {
          output.WriteString(1, Id);
        }
        if (Text != "") {
          output.WriteString(2, Text);
        }
        if (Tag != "") {
          output.WriteString(3, Tag);
        }
        if (Variant != "") {
          output.WriteString(4, Variant);
        }
        if (Lang != default(Master.LangType)) {
          output.WriteEnum(5, (int) Lang, Lang);
        }
      }
      /// <summary>
      /// Recomputed on every read with nothing cached, so reading it after changing fields reflects
      /// the current values.
      /// </summary>
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }
      /// <summary>
      /// Each string costs a tag byte, a length varint and its UTF-8 bytes. An Id of "abc" adds 1 +
      /// 1 + 3 = 5; a two-character CJK Text adds 1 + 1 + 6 = 8.
      /// </summary>
      private int CalcSerializedSize() {
        int size = 0;
        if (Id != "") {
          size += CodedOutputStream.ComputeStringSize(1, Id);
        }
        if (Text != "") {
          size += CodedOutputStream.ComputeStringSize(2, Text);
        }
        if (Tag != "") {
          size += CodedOutputStream.ComputeStringSize(3, Tag);
        }
        if (Variant != "") {
          size += CodedOutputStream.ComputeStringSize(4, Variant);
        }
        // Takes the enum as an int. A LangType value of 3 adds 1 tag byte plus 1 varint byte, for
        // 2 in total.
        if (Lang != default(Master.LangType)) {
          size += CodedOutputStream.ComputeEnumSize(5, (int) Lang);
        }
        return size;
      }
    }
    
    /// <summary>
    /// Uses field numbers 1, 2 and 4 with no field 3. Shortcut is field 4 (tag 34), and any field-3
    /// data in the input goes to the default branch and is dropped.
    /// </summary>
    public sealed class DebugMenuInfo : Google.ProtocolBuffers.Message {
      private static readonly Master.DebugMenuInfo defaultInstance = new Master.DebugMenuInfo();
      
      public string Name = "";
      public string Action = "";
      public string Shortcut = "";
      public DebugMenuInfo() {}
      public static Master.DebugMenuInfo CreateInstance() {
        Master.DebugMenuInfo obj = new Master.DebugMenuInfo();
        obj.Finish();
        return obj;
      }
      public static Master.DebugMenuInfo CreateEmpty() {
        return new Master.DebugMenuInfo();
      }

      public static Master.DebugMenuInfo DefaultInstance {
        get { return defaultInstance; }
      }

      public override void Init() {
      }

      public override void Finish() {
      }
      
      public static Master.DebugMenuInfo ParseFrom(byte[] data) {
        Master.DebugMenuInfo obj = CreateInstance();
        obj.MergeFrom(data);
        return obj;
      }
      public static Master.DebugMenuInfo ParseFrom(Stream input) {
        Master.DebugMenuInfo obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      public static Master.DebugMenuInfo ParseFrom(CodedInputStream input) {
        Master.DebugMenuInfo obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      
      /// <summary>
      /// Tags 10, 18 and 34 are fields 1, 2 and 4, each length-delimited. A tag of 26 (field 3) is
      /// skipped.
      /// </summary>
      public override void MergeFrom(CodedInputStream input) {
        uint tag = 0;
        while (input.ReadTag(ref tag)) {
          switch (tag) {
            case 0: {
              throw InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            
            case 10: {
              input.ReadString(ref Name);
              break;
            }
            case 18: {
              input.ReadString(ref Action);
              break;
            }
            case 34: {
              input.ReadString(ref Shortcut);
              break;
            }
          }
        }
      }
      
      /// <summary>
      /// Shortcut is written under field 4 to match tag 34 in MergeFrom; the two places must change
      /// together.
      /// </summary>
      public override void WriteTo(CodedOutputStream output) {
        if (Name != "") {
          output.WriteString(1, Name);
        }
        if (Action != "") {
          output.WriteString(2, Action);
        }
        if (Shortcut != "") {
          output.WriteString(4, Shortcut);
        }
      }
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }
      /// <summary>
      /// Must skip the same defaults WriteTo skips. For example, a Name of "x" with the other
      /// fields empty gives 1 + 1 + 1 = 3 bytes.
      /// </summary>
      private int CalcSerializedSize() {
        int size = 0;
        if (Name != "") {
          size += CodedOutputStream.ComputeStringSize(1, Name);
        }
        if (Action != "") {
          size += CodedOutputStream.ComputeStringSize(2, Action);
        }
        if (Shortcut != "") {
          size += CodedOutputStream.ComputeStringSize(4, Shortcut);
        }
        return size;
      }
    }
    
    /// <summary>
    /// Carries only Name, as field 1. An instance with an empty Name serializes to zero bytes, and
    /// parsing zero bytes yields an empty Name.
    /// </summary>
    public sealed class SpRemoteDebug : Google.ProtocolBuffers.Message {
      private static readonly Master.SpRemoteDebug defaultInstance = new Master.SpRemoteDebug();
      
      public string Name = "";
      public SpRemoteDebug() {}
      public static Master.SpRemoteDebug CreateInstance() {
        Master.SpRemoteDebug obj = new Master.SpRemoteDebug();
        obj.Finish();
        return obj;
      }
      public static Master.SpRemoteDebug CreateEmpty() {
        return new Master.SpRemoteDebug();
      }

      public static Master.SpRemoteDebug DefaultInstance {
        get { return defaultInstance; }
      }

      public override void Init() {
      }

      public override void Finish() {
      }
      
      public static Master.SpRemoteDebug ParseFrom(byte[] data) {
        Master.SpRemoteDebug obj = CreateInstance();
        obj.MergeFrom(data);
        return obj;
      }
      public static Master.SpRemoteDebug ParseFrom(Stream input) {
        Master.SpRemoteDebug obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      public static Master.SpRemoteDebug ParseFrom(CodedInputStream input) {
        Master.SpRemoteDebug obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      
      /// <summary>
      /// Every tag other than 10 is either skipped or, for tag 0, rejected. The Name from the last
      /// tag-10 occurrence is the one kept.
      /// </summary>
      public override void MergeFrom(CodedInputStream input) {
        uint tag = 0;
        while (input.ReadTag(ref tag)) {
          switch (tag) {
            case 0: {
              throw InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            
            case 10: {
              input.ReadString(ref Name);
              break;
            }
          }
        }
      }
      
      public override void WriteTo(CodedOutputStream output) {
        if (Name != "") {
          output.WriteString(1, Name);
        }
      }
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }
      /// <summary>
      /// Returns 0 when Name is empty, matching WriteTo writing nothing.
      /// </summary>
      private int CalcSerializedSize() {
        int size = 0;
        if (Name != "") {
          size += CodedOutputStream.ComputeStringSize(1, Name);
        }
        return size;
      }
    }
    
    /// <summary>
    /// Record with an integer Id in field 1 (varint) and three name strings in fields 2 to 4.
    /// </summary>
    public sealed class Character : Google.ProtocolBuffers.Message {
      private static readonly Master.Character defaultInstance = new Master.Character();
      
      /// <summary>
      /// Zero counts as unset and is not written. An Id of 0 reads back as 0 only because that is
      /// the initializer.
      /// </summary>
      public int Id = 0;
      public string Name = "";
      public string NameEn = "";
      public string NameZhTw = "";
      public Character() {}
      public static Master.Character CreateInstance() {
        Master.Character obj = new Master.Character();
        obj.Finish();
        return obj;
      }
      public static Master.Character CreateEmpty() {
        return new Master.Character();
      }

      public static Master.Character DefaultInstance {
        get { return defaultInstance; }
      }

      public override void Init() {
      }

      public override void Finish() {
      }
      
      public static Master.Character ParseFrom(byte[] data) {
        Master.Character obj = CreateInstance();
        obj.MergeFrom(data);
        return obj;
      }
      public static Master.Character ParseFrom(Stream input) {
        Master.Character obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      public static Master.Character ParseFrom(CodedInputStream input) {
        Master.Character obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      
      /// <summary>
      /// Tag 8 is field 1 as a varint (1 &lt;&lt; 3 | 0). The string fields use tags 18, 26 and 34.
      /// </summary>
      public override void MergeFrom(CodedInputStream input) {
        uint tag = 0;
        while (input.ReadTag(ref tag)) {
          switch (tag) {
            case 0: {
              throw InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            
            case 8: {
              input.ReadInt32(ref Id);
              break;
            }
            case 18: {
              input.ReadString(ref Name);
              break;
            }
            case 26: {
              input.ReadString(ref NameEn);
              break;
            }
            case 34: {
              input.ReadString(ref NameZhTw);
              break;
            }
          }
        }
      }
      
      public override void WriteTo(CodedOutputStream output) {
        if (Id != 0) {
          output.WriteInt32(1, Id);
        }
        if (Name != "") {
          output.WriteString(2, Name);
        }
        if (NameEn != "") {
          output.WriteString(3, NameEn);
        }
        if (NameZhTw != "") {
          output.WriteString(4, NameZhTw);
        }
      }
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }
      /// <summary>
      /// ComputeInt32Size counts the tag plus the varint. An Id of 300 gives 1 + 2 = 3 bytes, while
      /// a negative Id is sign-extended to a 10-byte varint, giving 11.
      /// </summary>
      private int CalcSerializedSize() {
        int size = 0;
        if (Id != 0) {
          size += CodedOutputStream.ComputeInt32Size(1, Id);
        }
        if (Name != "") {
          size += CodedOutputStream.ComputeStringSize(2, Name);
        }
        if (NameEn != "") {
          size += CodedOutputStream.ComputeStringSize(3, NameEn);
        }
        if (NameZhTw != "") {
          size += CodedOutputStream.ComputeStringSize(4, NameZhTw);
        }
        return size;
      }
    }
    
    /// <summary>
    /// Fields are declared grouped by type but numbered differently on the wire. VoiceMessageId is
    /// field 6 and SortId is field 8, interleaved with the string fields 4, 5 and 7.
    /// </summary>
    public sealed class CharacterGallery : Google.ProtocolBuffers.Message {
      private static readonly Master.CharacterGallery defaultInstance = new Master.CharacterGallery();
      
      public int Id = 0;
      public int CharacterId = 0;
      public int Chapter = 0;
      public int VoiceMessageId = 0;
      public int SortId = 0;
      public string ImageName = "";
      public string FullSizeImageName = "";
      public string VoiceName = "";
      public CharacterGallery() {}
      public static Master.CharacterGallery CreateInstance() {
        Master.CharacterGallery obj = new Master.CharacterGallery();
        obj.Finish();
        return obj;
      }
      public static Master.CharacterGallery CreateEmpty() {
        return new Master.CharacterGallery();
      }

      public static Master.CharacterGallery DefaultInstance {
        get { return defaultInstance; }
      }

      public override void Init() {
      }

      public override void Finish() {
      }
      
      public static Master.CharacterGallery ParseFrom(byte[] data) {
        Master.CharacterGallery obj = CreateInstance();
        obj.MergeFrom(data);
        return obj;
      }
      public static Master.CharacterGallery ParseFrom(Stream input) {
        Master.CharacterGallery obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      public static Master.CharacterGallery ParseFrom(CodedInputStream input) {
        Master.CharacterGallery obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      
      /// <summary>
      /// Varint tags 8, 16, 24, 48 and 64 carry fields 1, 2, 3, 6 and 8. Length-delimited tags 34,
      /// 42 and 58 carry fields 4, 5 and 7; for example, 58 = 7 &lt;&lt; 3 | 2.
      /// </summary>
      public override void MergeFrom(CodedInputStream input) {
        uint tag = 0;
        while (input.ReadTag(ref tag)) {
          switch (tag) {
            case 0: {
              throw InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            
            case 8: {
              input.ReadInt32(ref Id);
              break;
            }
            case 16: {
              input.ReadInt32(ref CharacterId);
              break;
            }
            case 24: {
              input.ReadInt32(ref Chapter);
              break;
            }
            case 34: {
              input.ReadString(ref ImageName);
              break;
            }
            case 42: {
              input.ReadString(ref FullSizeImageName);
              break;
            }
            case 48: {
              input.ReadInt32(ref VoiceMessageId);
              break;
            }
            case 58: {
              input.ReadString(ref VoiceName);
              break;
            }
            case 64: {
              input.ReadInt32(ref SortId);
              break;
            }
          }
        }
      }
      
      /// <summary>
      /// Emits fields in field-number order 1 to 8, not declaration order. MergeFrom accepts fields
      /// in any order, so reordering these statements would change the exact bytes but not what is
      /// parsed back.
      /// </summary>
      public override void WriteTo(CodedOutputStream output) {
        if (Id != 0) {
          output.WriteInt32(1, Id);
        }
        if (CharacterId != 0) {
          output.WriteInt32(2, CharacterId);
        }
        if (Chapter != 0) {
          output.WriteInt32(3, Chapter);
        }
        if (ImageName != "") {
          output.WriteString(4, ImageName);
        }
        if (FullSizeImageName != "") {
          output.WriteString(5, FullSizeImageName);
        }
        if (VoiceMessageId != 0) {
          output.WriteInt32(6, VoiceMessageId);
        }
        if (VoiceName != "") {
          output.WriteString(7, VoiceName);
        }
        if (SortId != 0) {
          output.WriteInt32(8, SortId);
        }
      }
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }
      /// <summary>
      /// Example: an Id of 1 and a CharacterId of 2, with every other field at its default, gives 2
      /// + 2 = 4 bytes. Chapter adds nothing while it is zero.
      /// </summary>
      private int CalcSerializedSize() {
        int size = 0;
        if (Id != 0) {
          size += CodedOutputStream.ComputeInt32Size(1, Id);
        }
        if (CharacterId != 0) {
          size += CodedOutputStream.ComputeInt32Size(2, CharacterId);
        }
        if (Chapter != 0) {
          size += CodedOutputStream.ComputeInt32Size(3, Chapter);
        }
        if (ImageName != "") {
          size += CodedOutputStream.ComputeStringSize(4, ImageName);
        }
        if (FullSizeImageName != "") {
          size += CodedOutputStream.ComputeStringSize(5, FullSizeImageName);
        }
        if (VoiceMessageId != 0) {
          size += CodedOutputStream.ComputeInt32Size(6, VoiceMessageId);
        }
        if (VoiceName != "") {
          size += CodedOutputStream.ComputeStringSize(7, VoiceName);
        }
        if (SortId != 0) {
          size += CodedOutputStream.ComputeInt32Size(8, SortId);
        }
        return size;
      }
    }
    
    /// <summary>
    /// Maps an Id to three strings, Ja, En and ZhTw, in fields 2 to 4. UltimateGalleryMessage has
    /// the same layout, but the two classes share no code.
    /// </summary>
    public sealed class CharacterGalleryMessage : Google.ProtocolBuffers.Message {
      private static readonly Master.CharacterGalleryMessage defaultInstance = new Master.CharacterGalleryMessage();
      
      public int Id = 0;
      public string Ja = "";
      public string En = "";
      public string ZhTw = "";
      public CharacterGalleryMessage() {}
      public static Master.CharacterGalleryMessage CreateInstance() {
        Master.CharacterGalleryMessage obj = new Master.CharacterGalleryMessage();
        obj.Finish();
        return obj;
      }
      public static Master.CharacterGalleryMessage CreateEmpty() {
        return new Master.CharacterGalleryMessage();
      }

      public static Master.CharacterGalleryMessage DefaultInstance {
        get { return defaultInstance; }
      }

      public override void Init() {
      }

      public override void Finish() {
      }
      
      public static Master.CharacterGalleryMessage ParseFrom(byte[] data) {
        Master.CharacterGalleryMessage obj = CreateInstance();
        obj.MergeFrom(data);
        return obj;
      }
      public static Master.CharacterGalleryMessage ParseFrom(Stream input) {
        Master.CharacterGalleryMessage obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      public static Master.CharacterGalleryMessage ParseFrom(CodedInputStream input) {
        Master.CharacterGalleryMessage obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      
      /// <summary>
      /// Merging a second buffer into an existing instance replaces only the strings that buffer
      /// contains; the others keep their earlier values.
      /// </summary>
      public override void MergeFrom(CodedInputStream input) {
        uint tag = 0;
        while (input.ReadTag(ref tag)) {
          switch (tag) {
            case 0: {
              throw InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            
            case 8: {
              input.ReadInt32(ref Id);
              break;
            }
            case 18: {
              input.ReadString(ref Ja);
              break;
            }
            case 26: {
              input.ReadString(ref En);
              break;
            }
            case 34: {
              input.ReadString(ref ZhTw);
              break;
            }
          }
        }
      }
      
      public override void WriteTo(CodedOutputStream output) {
        if (Id != 0) {
          output.WriteInt32(1, Id);
        }
        if (Ja != "") {
          output.WriteString(2, Ja);
        }
        if (En != "") {
          output.WriteString(3, En);
        }
        if (ZhTw != "") {
          output.WriteString(4, ZhTw);
        }
      }
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }
      /// <summary>
      /// With an Id of 5 and a Ja of "hi", this returns 2 bytes for Id plus 1 + 1 + 2 for Ja, a
      /// total of 6.
      /// </summary>
      private int CalcSerializedSize() {
        int size = 0;
        if (Id != 0) {
          size += CodedOutputStream.ComputeInt32Size(1, Id);
        }
        if (Ja != "") {
          size += CodedOutputStream.ComputeStringSize(2, Ja);
        }
        if (En != "") {
          size += CodedOutputStream.ComputeStringSize(3, En);
        }
        if (ZhTw != "") {
          size += CodedOutputStream.ComputeStringSize(4, ZhTw);
        }
        return size;
      }
    }
    
    /// <summary>
    /// Price is declared before ImageName but is field 4 (tag 32), while ImageName is field 3 (tag
    /// 26).
    /// </summary>
    public sealed class UltimateGallery : Google.ProtocolBuffers.Message {
      private static readonly Master.UltimateGallery defaultInstance = new Master.UltimateGallery();
      
      public int Id = 0;
      public int MessageId = 0;
      public int Price = 0;
      public string ImageName = "";
      public UltimateGallery() {}
      public static Master.UltimateGallery CreateInstance() {
        Master.UltimateGallery obj = new Master.UltimateGallery();
        obj.Finish();
        return obj;
      }
      public static Master.UltimateGallery CreateEmpty() {
        return new Master.UltimateGallery();
      }

      public static Master.UltimateGallery DefaultInstance {
        get { return defaultInstance; }
      }

      public override void Init() {
      }

      public override void Finish() {
      }
      
      public static Master.UltimateGallery ParseFrom(byte[] data) {
        Master.UltimateGallery obj = CreateInstance();
        obj.MergeFrom(data);
        return obj;
      }
      public static Master.UltimateGallery ParseFrom(Stream input) {
        Master.UltimateGallery obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      public static Master.UltimateGallery ParseFrom(CodedInputStream input) {
        Master.UltimateGallery obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      
      /// <summary>
      /// Tag 32 = 4 &lt;&lt; 3 | 0, a varint; tag 26 = 3 &lt;&lt; 3 | 2, length-delimited.
      /// </summary>
      public override void MergeFrom(CodedInputStream input) {
        uint tag = 0;
        while (input.ReadTag(ref tag)) {
          switch (tag) {
            case 0: {
              throw InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            
            case 8: {
              input.ReadInt32(ref Id);
              break;
            }
            case 16: {
              input.ReadInt32(ref MessageId);
              break;
            }
            case 26: {
              input.ReadString(ref ImageName);
              break;
            }
            case 32: {
              input.ReadInt32(ref Price);
              break;
            }
          }
        }
      }
      
      /// <summary>
      /// ImageName is written before Price to keep field-number order.
      /// </summary>
      public override void WriteTo(CodedOutputStream output) {
        if (Id != 0) {
          output.WriteInt32(1, Id);
        }
        if (MessageId != 0) {
          output.WriteInt32(2, MessageId);
        }
        if (ImageName != "") {
          output.WriteString(3, ImageName);
        }
        if (Price != 0) {
          output.WriteInt32(4, Price);
        }
      }
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }
      /// <summary>
      /// A Price of 0 adds nothing. A Price of 1000 needs a 2-byte varint because it exceeds 127,
      /// so it adds 3.
      /// </summary>
      private int CalcSerializedSize() {
        int size = 0;
        if (Id != 0) {
          size += CodedOutputStream.ComputeInt32Size(1, Id);
        }
        if (MessageId != 0) {
          size += CodedOutputStream.ComputeInt32Size(2, MessageId);
        }
        if (ImageName != "") {
          size += CodedOutputStream.ComputeStringSize(3, ImageName);
        }
        if (Price != 0) {
          size += CodedOutputStream.ComputeInt32Size(4, Price);
        }
        return size;
      }
    }
    
    /// <summary>
    /// Has the same Id-plus-three-strings layout as CharacterGalleryMessage but is a separate type,
    /// so a change to one does not carry over to the other.
    /// </summary>
    public sealed class UltimateGalleryMessage : Google.ProtocolBuffers.Message {
      private static readonly Master.UltimateGalleryMessage defaultInstance = new Master.UltimateGalleryMessage();
      
      public int Id = 0;
      public string Ja = "";
      public string En = "";
      public string ZhTw = "";
      public UltimateGalleryMessage() {}
      public static Master.UltimateGalleryMessage CreateInstance() {
        Master.UltimateGalleryMessage obj = new Master.UltimateGalleryMessage();
        obj.Finish();
        return obj;
      }
      public static Master.UltimateGalleryMessage CreateEmpty() {
        return new Master.UltimateGalleryMessage();
      }

      public static Master.UltimateGalleryMessage DefaultInstance {
        get { return defaultInstance; }
      }

      public override void Init() {
      }

      public override void Finish() {
      }
      
      public static Master.UltimateGalleryMessage ParseFrom(byte[] data) {
        Master.UltimateGalleryMessage obj = CreateInstance();
        obj.MergeFrom(data);
        return obj;
      }
      public static Master.UltimateGalleryMessage ParseFrom(Stream input) {
        Master.UltimateGalleryMessage obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      public static Master.UltimateGalleryMessage ParseFrom(CodedInputStream input) {
        Master.UltimateGalleryMessage obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      
      /// <summary>
      /// Tag 8 reads Id, and tags 18, 26 and 34 read the three strings. Any other field number is
      /// skipped.
      /// </summary>
      public override void MergeFrom(CodedInputStream input) {
        uint tag = 0;
        while (input.ReadTag(ref tag)) {
          switch (tag) {
            case 0: {
              throw InvalidProtocolBufferException.InvalidTag();
            }
            default: {
              if (WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
            
            case 8: {
              input.ReadInt32(ref Id);
              break;
            }
            case 18: {
              input.ReadString(ref Ja);
              break;
            }
            case 26: {
              input.ReadString(ref En);
              break;
            }
            case 34: {
              input.ReadString(ref ZhTw);
              break;
            }
          }
        }
      }
      
      public override void WriteTo(CodedOutputStream output) {
        if (Id != 0) {
          output.WriteInt32(1, Id);
        }
        if (Ja != "") {
          output.WriteString(2, Ja);
        }
        if (En != "") {
          output.WriteString(3, En);
        }
        if (ZhTw != "") {
          output.WriteString(4, ZhTw);
        }
      }
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }
      /// <summary>
      /// An instance with every field at its default has size 0, and WriteTo emits nothing for it.
      /// </summary>
      private int CalcSerializedSize() {
        int size = 0;
        if (Id != 0) {
          size += CodedOutputStream.ComputeInt32Size(1, Id);
        }
        if (Ja != "") {
          size += CodedOutputStream.ComputeStringSize(2, Ja);
        }
        if (En != "") {
          size += CodedOutputStream.ComputeStringSize(3, En);
        }
        if (ZhTw != "") {
          size += CodedOutputStream.ComputeStringSize(4, ZhTw);
        }
        return size;
      }
    }
}
