/*
 * Defines a protocol-buffer message that carries a batch of map sprite data: full sprite
 * descriptions, per-id operations and a flag, with nested messages for sprites, their quads and
 * the operations. Each class follows the same cycle. ParseFrom builds an instance with
 * CreateInstance and fills it through MergeFrom, which loops over wire tags and routes each known
 * field to its member. WriteTo emits the fields, and CalcSerializedSize applies the same
 * conditions to report the byte count. Once a top-level message is decoded, Process passes it
 * whole to the RscMapSpriteManager singleton through ResvMessage.
 */
using DG.Tweening;
using Google.ProtocolBuffers;
using System.Collections.Generic;
using Text = System.Text;

namespace Msg {
  //--- RscMapSpriteList.proto ---
  public sealed class RscMapSpriteList : Message, IMessageProcessor {

    /// <summary>
    /// Field 3 on the wire. It stays false unless the input carries it, and false is never written,
    /// so false and absent read back the same.
    /// </summary>
    public bool DeleteMap = false;
    /// <summary>
    /// Field 1. It starts as an empty list so readers can iterate without a null check, and each
    /// element is a SpriteInfo decoded by its own MergeFrom.
    /// </summary>
    public System.Collections.Generic.List<global::Msg.RscMapSpriteList.Types.SpriteInfo> Sprites = new System.Collections.Generic.List<global::Msg.RscMapSpriteList.Types.SpriteInfo>();
    /// <summary>
    /// Field 2. Entries name a sprite by Id and an opcode, and nothing in this class ties them to
    /// entries in Sprites.
    /// </summary>
    public System.Collections.Generic.List<global::Msg.RscMapSpriteList.Types.MapSpriteOp> Operations = new System.Collections.Generic.List<global::Msg.RscMapSpriteList.Types.MapSpriteOp>();
    public RscMapSpriteList() {
    }
    
    
    /// <summary>
    /// Calls Finish after construction. Finish is empty here, so the result equals what CreateEmpty
    /// gives, but every ParseFrom goes through this path.
    /// </summary>
    public static RscMapSpriteList CreateInstance() {
      RscMapSpriteList result = new RscMapSpriteList();
      result.Finish();
      return result;
    }
    
    public static RscMapSpriteList CreateEmpty() {
      return new RscMapSpriteList();
    }
    
    /// <summary>
    /// Returns one instance shared by all callers. Its fields are public and mutable, so writing to
    /// it changes what every later reader of DefaultInstance sees.
    /// </summary>
    public static RscMapSpriteList DefaultInstance {
      get { return defaultInstance; }
    }

    private static readonly RscMapSpriteList defaultInstance = new RscMapSpriteList();
    
    public override void Init()
	 {
    }
    
    public override void Finish()
    {
    }
    
    /// <summary>
    /// Each overload builds a fresh instance and merges the input into it, so the lists start empty
    /// and the flag starts false before any tag is read.
    /// </summary>
    public static RscMapSpriteList ParseFrom(byte[] data) {
      RscMapSpriteList result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    
    public static RscMapSpriteList ParseFrom(global::System.IO.Stream input) {
      RscMapSpriteList result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    
    public static RscMapSpriteList ParseFrom(CodedInputStream input) {
      RscMapSpriteList result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    
    #region MergeFrom
    
    /// <summary>
    /// Reads tags until ReadTag returns false. Each tag packs the field number and wire type as
    /// (field &lt;&lt; 3) | type, so field 1 length-delimited is 10, field 2 is 18 and field 3
    /// varint is 24.
    /// </summary>
    public override void MergeFrom(CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          // A tag of zero names no field, since field numbers start at 1, so it is treated as
          // corrupt input.
          case 0: {
            throw InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag ends this message when it is nested as a group. Any other unmatched
            // tag, including a known field number with an unexpected wire type, is skipped and its
            // data is not kept, so a later WriteTo does not reproduce it.
            if (WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case (1 << 3) | (int)WireFormat.WireType.LengthDelimited: {
            // Only taken if a caller has set the list to null, because the field initializer
            // otherwise always supplies a list.
            if (Sprites == null) {
              Sprites = new System.Collections.Generic.List<global::Msg.RscMapSpriteList.Types.SpriteInfo>();
            }
            // Passes the existing list and SpriteInfo.CreateInstance as the element factory, so
            // each sprite is built through the same path as a top-level parse.
            input.ReadMessageArray(tag, Sprites, global::Msg.RscMapSpriteList.Types.SpriteInfo.CreateInstance);
            break;
          }
          case (2 << 3) | (int)WireFormat.WireType.LengthDelimited: {
            if (Operations == null) {
              Operations = new System.Collections.Generic.List<global::Msg.RscMapSpriteList.Types.MapSpriteOp>();
            }
            input.ReadMessageArray(tag, Operations, global::Msg.RscMapSpriteList.Types.MapSpriteOp.CreateInstance);
            break;
          }
          case (3 << 3) | (int)WireFormat.WireType.Varint: {
            // ReadBool writes through ref, so a repeated field 3 overwrites the earlier value.
            input.ReadBool(ref DeleteMap);
            break;
          }
        }
      }
    }
    #endregion
    
    /// <summary>
    /// Each list element goes out as its own field-1 or field-2 entry, and DeleteMap is written
    /// only when true, so a message with empty lists and a false flag produces no bytes.
    /// </summary>
    public override void WriteTo(CodedOutputStream output) {
      if (Sprites != null) {
        output.WriteMessageArray(1, Sprites);
      }
      if (Operations != null) {
        output.WriteMessageArray(2, Operations);
      }
      if (DeleteMap != false) {
        output.WriteBool(3, DeleteMap);
      }
    }
    
    /// <summary>
    /// Must keep exactly the same conditions as WriteTo, or SerializedSize will disagree with the
    /// bytes written. Example: DeleteMap true with both lists empty gives ComputeBoolSize(3, true),
    /// one tag byte plus one value byte, for 2.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Sprites != null) {
        foreach (var i in Sprites) {
          size += CodedOutputStream.ComputeMessageSize(1, i);
        }
      }
      if (Operations != null) {
        foreach (var i in Operations) {
          size += CodedOutputStream.ComputeMessageSize(2, i);
        }
      }
      if (DeleteMap != false) {
        size += CodedOutputStream.ComputeBoolSize(3, DeleteMap);
      }
      return size;
    }

    #region Properties
    /// <summary>
    /// Recomputed on every read by walking every sprite and operation, so repeated reads on a large
    /// list repeat the whole walk.
    /// </summary>
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    #endregion
    /// <summary>
    /// Passes this instance itself, not a copy, so any change the manager makes to its lists is
    /// seen by every other holder of this message.
    /// </summary>
    public void Process() {
	    SerializedMonoSingleton<RscMapSpriteManager>.Instance.ResvMessage(this);
    }
    
    #region Nested Types
    /// <summary>
    /// Holds the nested message and enum types, reached as RscMapSpriteList.Types.X.
    /// </summary>
    public static class Types {
      /// <summary>
      /// Holds two DrsVector2 lists, Xy as field 1 and Uv as field 2. Nothing here checks that they
      /// have equal length.
      /// </summary>
      public sealed class QuadInfo : Message {
        public QuadInfo() {
        }

        public System.Collections.Generic.List<global::Msg.DrsVector2> Xy = new System.Collections.Generic.List<global::Msg.DrsVector2>();
        public System.Collections.Generic.List<global::Msg.DrsVector2> Uv = new System.Collections.Generic.List<global::Msg.DrsVector2>();
        public static QuadInfo CreateInstance() {
          QuadInfo result = new QuadInfo();
          result.Finish();
          return result;
        }
        
        public static QuadInfo CreateEmpty() {
          return new QuadInfo();
        }
        
        public static QuadInfo DefaultInstance {
          get { return defaultInstance; }
        }

        private static readonly QuadInfo defaultInstance = new QuadInfo();
        
        public override void Init()
      {
        }
        
        public override void Finish()
        {
        }
        
        /// <summary>
        /// Each overload starts from CreateInstance, so Xy and Uv begin empty before any tag is
        /// read.
        /// </summary>
        public static QuadInfo ParseFrom(byte[] data) {
          QuadInfo result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        
        public static QuadInfo ParseFrom(global::System.IO.Stream input) {
          QuadInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        
        public static QuadInfo ParseFrom(CodedInputStream input) {
          QuadInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        
        #region MergeFrom
        
        /// <summary>
        /// Uses the same tag loop as the outer message: 10 selects Xy, 18 selects Uv, and any other
        /// tag is skipped.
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
              case (1 << 3) | (int)WireFormat.WireType.LengthDelimited: {
                if (Xy == null) {
                  Xy = new System.Collections.Generic.List<global::Msg.DrsVector2>();
                }
                input.ReadMessageArray(tag, Xy, global::Msg.DrsVector2.CreateInstance);
                break;
              }
              case (2 << 3) | (int)WireFormat.WireType.LengthDelimited: {
                if (Uv == null) {
                  Uv = new System.Collections.Generic.List<global::Msg.DrsVector2>();
                }
                input.ReadMessageArray(tag, Uv, global::Msg.DrsVector2.CreateInstance);
                break;
              }
            }
          }
        }
        #endregion
        
        public override void WriteTo(CodedOutputStream output) {
          if (Xy != null) {
            output.WriteMessageArray(1, Xy);
          }
          if (Uv != null) {
            output.WriteMessageArray(2, Uv);
          }
        }
        
        /// <summary>
        /// Each vector is sized separately together with its field tag, so two empty lists yield 0.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Xy != null) {
            foreach (var i in Xy) {
              size += CodedOutputStream.ComputeMessageSize(1, i);
            }
          }
          if (Uv != null) {
            foreach (var i in Uv) {
              size += CodedOutputStream.ComputeMessageSize(2, i);
            }
          }
          return size;
        }

        #region Properties
        public override int SerializedSize {
          get {
            return CalcSerializedSize();
          }
        }
        #endregion
      }
      
      /// <summary>
      /// Carries one sprite's fields 1 to 13. Most are scalars or strings that are left out at
      /// their defaults, alongside lists of quads and colours and three submessages.
      /// </summary>
      public sealed class SpriteInfo : Message {
        /// <summary>
        /// Header, ColorAdd and Shader are created up front, so they are never null unless a caller
        /// clears them, and MergeFrom reads into these existing objects.
        /// </summary>
        public global::Msg.SortHeader Header = new global::Msg.SortHeader();
        public ulong Id = 0uL;
        public string SrdPath = "";
        public string FilePath = "";
        /// <summary>
        /// Because this field is signed, a negative hash is encoded as a sign-extended ten-byte
        /// varint, which makes the field take 11 bytes with its tag.
        /// </summary>
        public int TextureNameHash = 0;
        public uint Status = 0;
        public System.Collections.Generic.List<global::Msg.RscMapSpriteList.Types.QuadInfo> Quads = new System.Collections.Generic.List<global::Msg.RscMapSpriteList.Types.QuadInfo>();
        /// <summary>
        /// Stored independently of Quads.Count, and no code here keeps the two in step.
        /// </summary>
        public uint QuadDrawCount = 0;
        public System.Collections.Generic.List<global::Msg.DrsColor> ColorMul = new System.Collections.Generic.List<global::Msg.DrsColor>();
        public global::Msg.DrsColor ColorAdd = new global::Msg.DrsColor();
        public global::Msg.ShaderParam Shader = new global::Msg.ShaderParam();
        public uint VertexHash = 0;
        public uint MaterialHash = 0;
        public static SpriteInfo CreateInstance() {
          SpriteInfo result = new SpriteInfo();
          result.Finish();
          return result;
        }
        
        public static SpriteInfo CreateEmpty() {
          return new SpriteInfo();
        }
        
        public static SpriteInfo DefaultInstance {
          get { return defaultInstance; }
        }

        private static readonly SpriteInfo defaultInstance = new SpriteInfo();
        
        public override void Init()
      {
        }
        
        public override void Finish()
        {
        }
        
        public static SpriteInfo ParseFrom(byte[] data) {
          SpriteInfo result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        
        public static SpriteInfo ParseFrom(global::System.IO.Stream input) {
          SpriteInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        
        public static SpriteInfo ParseFrom(CodedInputStream input) {
          SpriteInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        
        #region MergeFrom
        
        /// <summary>
        /// Dispatches on the tag alone, so the order of fields in the input does not matter. Tag 24
        /// (field 3 varint) may arrive after 34 and 42 (fields 4 and 5), which is the order WriteTo
        /// sends them in.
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
              case (1 << 3) | (int)WireFormat.WireType.LengthDelimited: {
                input.ReadMessage(Header);
                break;
              }
              case (2 << 3) | (int)WireFormat.WireType.Varint: {
                input.ReadUInt64(ref Id);
                break;
              }
              case (4 << 3) | (int)WireFormat.WireType.LengthDelimited: {
                input.ReadString(ref SrdPath);
                break;
              }
              case (5 << 3) | (int)WireFormat.WireType.LengthDelimited: {
                input.ReadString(ref FilePath);
                break;
              }
              case (3 << 3) | (int)WireFormat.WireType.Varint: {
                input.ReadInt32(ref TextureNameHash);
                break;
              }
              case (6 << 3) | (int)WireFormat.WireType.Varint: {
                input.ReadUInt32(ref Status);
                break;
              }
              case (7 << 3) | (int)WireFormat.WireType.LengthDelimited: {
                if (Quads == null) {
                  Quads = new System.Collections.Generic.List<global::Msg.RscMapSpriteList.Types.QuadInfo>();
                }
                // Uses QuadInfo.CreateInstance as the factory, so each quad runs its own MergeFrom
                // over its nested bytes.
                input.ReadMessageArray(tag, Quads, global::Msg.RscMapSpriteList.Types.QuadInfo.CreateInstance);
                break;
              }
              case (8 << 3) | (int)WireFormat.WireType.Varint: {
                input.ReadUInt32(ref QuadDrawCount);
                break;
              }
              case (9 << 3) | (int)WireFormat.WireType.LengthDelimited: {
                if (ColorMul == null) {
                  ColorMul = new System.Collections.Generic.List<global::Msg.DrsColor>();
                }
                input.ReadMessageArray(tag, ColorMul, global::Msg.DrsColor.CreateInstance);
                break;
              }
              case (10 << 3) | (int)WireFormat.WireType.LengthDelimited: {
                input.ReadMessage(ColorAdd);
                break;
              }
              case (11 << 3) | (int)WireFormat.WireType.LengthDelimited: {
                input.ReadMessage(Shader);
                break;
              }
              case (12 << 3) | (int)WireFormat.WireType.Varint: {
                input.ReadUInt32(ref VertexHash);
                break;
              }
              case (13 << 3) | (int)WireFormat.WireType.Varint: {
                input.ReadUInt32(ref MaterialHash);
                break;
              }
            }
          }
        }
        #endregion
        
        /// <summary>
        /// Scalars and strings are skipped at their defaults (0 or the empty string), but Header,
        /// ColorAdd and Shader are written whenever non-null, so even a fresh SpriteInfo emits
        /// those three submessages.
        /// </summary>
        public override void WriteTo(CodedOutputStream output) {
          if (Header != null) {
            output.WriteMessage(1, Header);
          }
          if (Id != 0uL) {
            output.WriteUInt64(2, Id);
          }
          if (SrdPath != "") {
            output.WriteString(4, SrdPath);
          }
          if (FilePath != "") {
            output.WriteString(5, FilePath);
          }
          // Field 3 is written after fields 4 and 5. Readers match by tag, so this order does not
          // affect parsing.
          if (TextureNameHash != 0) {
            output.WriteInt32(3, TextureNameHash);
          }
          if (Status != 0u) {
            output.WriteUInt32(6, Status);
          }
          if (Quads != null) {
            output.WriteMessageArray(7, Quads);
          }
          if (QuadDrawCount != 0u) {
            output.WriteUInt32(8, QuadDrawCount);
          }
          if (ColorMul != null) {
            output.WriteMessageArray(9, ColorMul);
          }
          if (ColorAdd != null) {
            output.WriteMessage(10, ColorAdd);
          }
          if (Shader != null) {
            output.WriteMessage(11, Shader);
          }
          if (VertexHash != 0u) {
            output.WriteUInt32(12, VertexHash);
          }
          if (MaterialHash != 0u) {
            output.WriteUInt32(13, MaterialHash);
          }
        }
        
        /// <summary>
        /// Matches WriteTo field for field, and always counts Header, ColorAdd and Shader while
        /// they are non-null. For example, Id = 300 adds ComputeUInt64Size(2, 300), one tag byte
        /// plus a two-byte varint, for 3.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Header != null) {
            size += CodedOutputStream.ComputeMessageSize(1, Header);
          }
          if (Id != 0uL) {
            size += CodedOutputStream.ComputeUInt64Size(2, Id);
          }
          if (SrdPath != "") {
            size += CodedOutputStream.ComputeStringSize(4, SrdPath);
          }
          if (FilePath != "") {
            size += CodedOutputStream.ComputeStringSize(5, FilePath);
          }
          if (TextureNameHash != 0) {
            size += CodedOutputStream.ComputeInt32Size(3, TextureNameHash);
          }
          if (Status != 0u) {
            size += CodedOutputStream.ComputeUInt32Size(6, Status);
          }
          if (Quads != null) {
            foreach (var i in Quads) {
              size += CodedOutputStream.ComputeMessageSize(7, i);
            }
          }
          if (QuadDrawCount != 0u) {
            size += CodedOutputStream.ComputeUInt32Size(8, QuadDrawCount);
          }
          if (ColorMul != null) {
            foreach (var i in ColorMul) {
              size += CodedOutputStream.ComputeMessageSize(9, i);
            }
          }
          if (ColorAdd != null) {
            size += CodedOutputStream.ComputeMessageSize(10, ColorAdd);
          }
          if (Shader != null) {
            size += CodedOutputStream.ComputeMessageSize(11, Shader);
          }
          if (VertexHash != 0u) {
            size += CodedOutputStream.ComputeUInt32Size(12, VertexHash);
          }
          if (MaterialHash != 0u) {
            size += CodedOutputStream.ComputeUInt32Size(13, MaterialHash);
          }
          return size;
        }

        #region Properties
        public override int SerializedSize {
          get {
            return CalcSerializedSize();
          }
        }
        #endregion
      }
      
      /// <summary>
      /// Names a sprite by Id (field 1) and the action to apply to it (field 2).
      /// </summary>
      public sealed class MapSpriteOp : Message {
        public ulong Id = 0uL;
        /// <summary>
        /// Defaults to None, which WriteTo omits, so an op sent with None arrives with no field 2
        /// and decodes back to None.
        /// </summary>
        public global::Msg.RscMapSpriteList.Types.MapSpriteOpCode Opcode = global::Msg.RscMapSpriteList.Types.MapSpriteOpCode.None;
        public static MapSpriteOp CreateInstance() {
          MapSpriteOp result = new MapSpriteOp();
          result.Finish();
          return result;
        }
        
        public static MapSpriteOp CreateEmpty() {
          return new MapSpriteOp();
        }
        
        public static MapSpriteOp DefaultInstance {
          get { return defaultInstance; }
        }

        private static readonly MapSpriteOp defaultInstance = new MapSpriteOp();
        
        public override void Init()
      {
        }
        
        public override void Finish()
        {
        }
        
        public static MapSpriteOp ParseFrom(byte[] data) {
          MapSpriteOp result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        
        public static MapSpriteOp ParseFrom(global::System.IO.Stream input) {
          MapSpriteOp result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        
        public static MapSpriteOp ParseFrom(CodedInputStream input) {
          MapSpriteOp result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        
        #region MergeFrom
        
        /// <summary>
        /// Tag 8 is Id and tag 16 is Opcode, and both are varints.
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
              case (1 << 3) | (int)WireFormat.WireType.Varint: {
                input.ReadUInt64(ref Id);
                break;
              }
              case (2 << 3) | (int)WireFormat.WireType.Varint: {
                input.ReadEnum(ref Opcode);
                break;
              }
            }
          }
        }
        #endregion
        
        /// <summary>
        /// WriteEnum receives both the integer and the enum value, and an op with Opcode None
        /// writes no field 2.
        /// </summary>
        public override void WriteTo(CodedOutputStream output) {
          if (Id != 0uL) {
            output.WriteUInt64(1, Id);
          }
          if (Opcode != global::Msg.RscMapSpriteList.Types.MapSpriteOpCode.None) {
            output.WriteEnum(2, (int) Opcode, Opcode);
          }
        }
        
        /// <summary>
        /// Example: Id = 5 and Opcode = Hide cost 2 bytes each (a tag byte plus a one-byte varint),
        /// for 4, while Id = 0 with None gives 0.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Id != 0uL) {
            size += CodedOutputStream.ComputeUInt64Size(1, Id);
          }
          if (Opcode != global::Msg.RscMapSpriteList.Types.MapSpriteOpCode.None) {
            size += CodedOutputStream.ComputeEnumSize(2, (int) Opcode);
          }
          return size;
        }

        #region Properties
        public override int SerializedSize {
          get {
            return CalcSerializedSize();
          }
        }
        #endregion
      }
      
      /// <summary>
      /// Wire values for MapSpriteOp field 2. None is 0, the one value that is never written.
      /// </summary>
      public enum MapSpriteOpCode {
        None = 0,
        Delete = 1,
        Hide = 2,
        Show = 3,
      }
    }
    #endregion
    
  }
  
}
