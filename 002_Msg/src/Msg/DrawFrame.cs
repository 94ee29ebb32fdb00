/*
 * Encodes and decodes a tree of protocol buffer messages. The top-level DrawFrame holds five
 * repeated lists of nested message types and four scalar fields, and each nested type in Types
 * follows the same pattern, with VtxDat reached through PolyInfo.VtxPoly. Reading goes from a
 * static ParseFrom, which makes a fresh instance with CreateInstance, into MergeFrom; MergeFrom
 * reads tags until the input ends and drops each value into its field, handing nested records to
 * ReadMessage or ReadMessageArray. Writing goes through WriteTo, which emits only non-default
 * fields. SerializedSize repeats WriteTo's decisions to count the bytes, so the two must change
 * together. The only state shared between instances is each type's static defaultInstance.
 */
using pb = global::Google.ProtocolBuffers;
namespace Msg {
  /// <summary>
  /// Top-level message. Its public fields are read and written directly, with no builder or
  /// freezing step, so a parsed instance can be changed in place and written again.
  /// </summary>
  public sealed class DrawFrame : pb::Message {
    /// <summary>
    /// One instance per class, built when the type is first used and never passed through Finish.
    /// Every caller of DefaultInstance gets this same object, so a change to its public fields is
    /// seen by all of them.
    /// </summary>
    private static readonly DrawFrame defaultInstance = new DrawFrame();
    /// <summary>
    /// Factory used by every ParseFrom overload. It calls Finish, which is empty here, so the
    /// result is a plain new instance with empty lists and zero scalars.
    /// </summary>
    public static DrawFrame CreateInstance() {
      DrawFrame result = new DrawFrame();
      result.Finish();
      return result;
    }
    /// <summary>
    /// Skips Finish. Because Finish does nothing in this class, this currently gives the same state
    /// as CreateInstance.
    /// </summary>
    public static DrawFrame CreateEmpty() {
      return new DrawFrame();
    }
    /// <summary>
    /// Returns the shared static instance rather than a new one, so callers that need their own
    /// copy should use CreateInstance or CreateEmpty.
    /// </summary>
    public static DrawFrame DefaultInstance {
      get { return defaultInstance; }
    }
    /// <summary>
    /// Empty. None of the factories in this class call it.
    /// </summary>
    public override void Init() {
    }
    /// <summary>
    /// Empty. CreateInstance calls it after construction, so any setup added here would run for
    /// every parsed message.
    /// </summary>
    public override void Finish() {
    }
    /// <summary>
    /// Starts from a fresh instance and fills it through the MergeFrom overload that takes a byte
    /// array. Fields absent from the data keep their zero or empty starting values.
    /// </summary>
    public static DrawFrame ParseFrom(byte[] data) {
      DrawFrame result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    /// <summary>
    /// Same as the byte-array form, but reads from a System.IO.Stream through the matching
    /// MergeFrom overload.
    /// </summary>
    public static DrawFrame ParseFrom(global::System.IO.Stream input) {
      DrawFrame result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    /// <summary>
    /// Used when the caller already holds a CodedInputStream. It goes straight to the tag loop
    /// below.
    /// </summary>
    public static DrawFrame ParseFrom(pb::CodedInputStream input) {
      DrawFrame result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    /// <summary>
    /// Each tag packs the field number and the wire type as (field &lt;&lt; 3) | type, so 10 means
    /// field 1 length-delimited and 48 means field 6 varint. Nothing is reset before reading.
    /// Scalars that appear in the input overwrite the current value, and the lists are not cleared,
    /// so merging into a populated instance keeps the entries it already holds.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      // ReadTag returns false when the input is exhausted, and that is the normal way out of the
      // loop.
      while (input.ReadTag(ref tag)) {
        switch(tag) {
          // Field numbers start at 1, so a zero tag can only mean corrupt input, and parsing stops
          // with an exception.
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag ends this message at that point and leaves the rest of the stream
            // to the enclosing reader.
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            // An unknown field is skipped by its wire type, so input carrying extra fields still
            // parses. Skipped data is not stored anywhere, and WriteTo will not emit it again.
            input.SkipField();
            break;
          }
          case 10: {
            // The list starts non-null, so this only recreates it if a caller has set the field to
            // null. Each tag-10 record adds one GmoInfo built by GmoInfo.CreateInstance.
            if (Gmos == null) Gmos = new global::System.Collections.Generic.List<Msg.DrawFrame.Types.GmoInfo>();
            input.ReadMessageArray(tag, Gmos, Types.GmoInfo.CreateInstance);
            break;
          }
          case 18: {
            // Tag 18 = field 2, length-delimited. Each record becomes one FontInfo added to Fonts.
            if (Fonts == null) Fonts = new global::System.Collections.Generic.List<Msg.DrawFrame.Types.FontInfo>();
            input.ReadMessageArray(tag, Fonts, Types.FontInfo.CreateInstance);
            break;
          }
          case 26: {
            // Tag 26 = field 3, length-delimited. Each record becomes one FontControlInfo.
            if (FontControls == null) FontControls = new global::System.Collections.Generic.List<Msg.DrawFrame.Types.FontControlInfo>();
            input.ReadMessageArray(tag, FontControls, Types.FontControlInfo.CreateInstance);
            break;
          }
          // Tag 48 = 6 << 3 | 0, a varint, for field 6. The order of the cases in the switch has
          // no effect, because dispatch is by value.
          case 48: {
            input.ReadInt32(ref FontControlCount);
            break;
          }
          // Tag 34 = field 4, length-delimited, and feeds Billboards.
          case 34: {
            if (Billboards == null) Billboards = new global::System.Collections.Generic.List<Msg.DrawFrame.Types.BillboardInfo>();
            input.ReadMessageArray(tag, Billboards, Types.BillboardInfo.CreateInstance);
            break;
          }
          // Tag 58 = 7 << 3 | 2, so field 7 feeds PolyInfos.
          case 58: {
            if (PolyInfos == null) PolyInfos = new global::System.Collections.Generic.List<Msg.DrawFrame.Types.PolyInfo>();
            input.ReadMessageArray(tag, PolyInfos, Types.PolyInfo.CreateInstance);
            break;
          }
          // Tags 64, 72 and 80 are fields 8, 9 and 10, all varints. A bool is read from a varint,
          // so any non-zero value yields true.
          case 64: {
            input.ReadBool(ref CameraDisplaySplit);
            break;
          }
          case 72: {
            input.ReadInt32(ref CameraGameScissorLinePosX);
            break;
          }
          case 80: {
            input.ReadInt32(ref FontPriority);
            break;
          }
        }
      }
    }
    #region message Fields
    /// <summary>
    /// The four scalars start at 0 or false, which are also the values WriteTo leaves out. An
    /// omitted field therefore reads back as the same default.
    /// </summary>
    public int FontControlCount;
    public bool CameraDisplaySplit;
    public int CameraGameScissorLinePosX;
    public int FontPriority;
    /// <summary>
    /// Each list starts empty rather than null, so callers can add to it without a null check. The
    /// null checks in MergeFrom, WriteTo and the size code cover only the case where a caller has
    /// assigned null.
    /// </summary>
    public System.Collections.Generic.List<Msg.DrawFrame.Types.GmoInfo> Gmos = new System.Collections.Generic.List<Msg.DrawFrame.Types.GmoInfo>();
    public System.Collections.Generic.List<Msg.DrawFrame.Types.FontInfo> Fonts = new System.Collections.Generic.List<Msg.DrawFrame.Types.FontInfo>();
    public System.Collections.Generic.List<Msg.DrawFrame.Types.FontControlInfo> FontControls = new System.Collections.Generic.List<Msg.DrawFrame.Types.FontControlInfo>();
    public System.Collections.Generic.List<Msg.DrawFrame.Types.BillboardInfo> Billboards = new System.Collections.Generic.List<Msg.DrawFrame.Types.BillboardInfo>();
    public System.Collections.Generic.List<Msg.DrawFrame.Types.PolyInfo> PolyInfos = new System.Collections.Generic.List<Msg.DrawFrame.Types.PolyInfo>();
    #endregion
    
    #region message Properties
    /// <summary>
    /// Fields are emitted in the order of these checks rather than strictly by field number; field
    /// 6 goes out before field 4. MergeFrom dispatches by tag, so the order does not matter when
    /// reading. Zero scalars and false are left out entirely.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      // A null list is skipped. A non-null list is handed to WriteMessageArray under field 1, in
      // the same order as the list.
      if (Gmos != null) {
        output.WriteMessageArray(1, Gmos);
      }
      if (Fonts != null) {
        output.WriteMessageArray(2, Fonts);
      }
      if (FontControls != null) {
        output.WriteMessageArray(3, FontControls);
      }
      // Zero is left out, so a receiver that finds no field 6 gets 0 anyway.
      if (FontControlCount != 0) {
        output.WriteInt32(6, FontControlCount);
      }
      if (Billboards != null) {
        output.WriteMessageArray(4, Billboards);
      }
      if (PolyInfos != null) {
        output.WriteMessageArray(7, PolyInfos);
      }
      // Only true is written. False is the default and costs no bytes.
      if (CameraDisplaySplit) {
        output.WriteBool(8, CameraDisplaySplit);
      }
      if (CameraGameScissorLinePosX != 0) {
        output.WriteInt32(9, CameraGameScissorLinePosX);
      }
      if (FontPriority != 0) {
        output.WriteInt32(10, FontPriority);
      }
    }

    /// <summary>
    /// Recomputed on every read by walking every nested message, so the cost grows with the whole
    /// tree. Nothing is cached, so changes to fields are always reflected.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    /// <summary>
    /// Repeats WriteTo's conditions and field numbers one by one. Adding or renumbering a field in
    /// one method without the other makes this count disagree with the bytes WriteTo emits. For
    /// example, FontControlCount = 5 adds 2 bytes: one for tag 48 and one for the varint 5.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Gmos != null) {
        // Each element is counted separately with ComputeMessageSize, which covers that element's
        // own tag, its length prefix and its body. An empty list adds nothing.
        foreach (Msg.DrawFrame.Types.GmoInfo element in Gmos) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
      }
      if (Fonts != null) {
        foreach (Msg.DrawFrame.Types.FontInfo element in Fonts) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
      }
      if (FontControls != null) {
        foreach (Msg.DrawFrame.Types.FontControlInfo element in FontControls) {
          size += pb::CodedOutputStream.ComputeMessageSize(3, element);
        }
      }
      // Under protobuf varint rules a negative int32 is sign-extended to ten bytes, so
      // FontControlCount = -1 adds 11 bytes, not 2.
      if (FontControlCount != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(6, FontControlCount);
      }
      if (Billboards != null) {
        foreach (Msg.DrawFrame.Types.BillboardInfo element in Billboards) {
          size += pb::CodedOutputStream.ComputeMessageSize(4, element);
        }
      }
      if (PolyInfos != null) {
        foreach (Msg.DrawFrame.Types.PolyInfo element in PolyInfos) {
          size += pb::CodedOutputStream.ComputeMessageSize(7, element);
        }
      }
      // A true bool adds its one-byte tag (64) plus one value byte, 2 bytes in all.
      if (CameraDisplaySplit) {
        size += pb::CodedOutputStream.ComputeBoolSize(8, CameraDisplaySplit);
      }
      if (CameraGameScissorLinePosX != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(9, CameraGameScissorLinePosX);
      }
      if (FontPriority != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(10, FontPriority);
      }
      return size;
    }
    #endregion
    
    #region Nested types
    /// <summary>
    /// Static container for the enums and message classes nested under DrawFrame. It has no state
    /// of its own.
    /// </summary>
    public static class Types {
      /// <summary>
      /// Named values run 0 through 4 and then 9. Values 5 to 8 have no name here.
      /// </summary>
      public enum FontTypeWaku {
        WakuNon = 0,
        WakuB4 = 1,
        WakuB8 = 2,
        WakuZoom = 3,
        WakuShadow = 4,
        WakuWaku = 9,
      }
      
      /// <summary>
      /// Off = 0 is the default of FontInfo.Disp, and it is the value FontInfo.WriteTo leaves out.
      /// </summary>
      public enum FontDisp {
        Off = 0,
        On = 1,
        FontClear = 2,
      }
      
      /// <summary>
      /// Vec = 0 is the default of PolyInfo.Type, so a polygon of type Vec is sent without field
      /// 16.
      /// </summary>
      public enum PolyType {
        Vec = 0,
        Line = 1,
        LineSp = 2,
        Tex = 3,
        TexCol = 4,
      }
      
      /// <summary>
      /// Yxz = 0 is the default of GmoInfo.RotType and is never written. Any other value goes out
      /// as enum field 21.
      /// </summary>
      public enum RotType {
        Yxz = 0,
        Xyz = 1,
        Zyx = 2,
        Billboard = 3,
        Billboard2 = 4,
        Matrix = 5,
      }
      
      /// <summary>
      /// Uses field numbers 1 to 48, one for each public field. GmoNo takes the highest number, 48,
      /// even though it is declared first.
      /// </summary>
      public sealed class GmoInfo : pb::Message {
        /// <summary>
        /// Shared static instance with the same rules as DrawFrame's: one object per class, seen by
        /// every caller.
        /// </summary>
        private static readonly GmoInfo defaultInstance = new GmoInfo();
        /// <summary>
        /// Also passed as the element factory when DrawFrame.MergeFrom reads the Gmos list, so
        /// every list entry starts from this state.
        /// </summary>
        public static GmoInfo CreateInstance() {
          GmoInfo result = new GmoInfo();
          result.Finish();
          return result;
        }
        public static GmoInfo CreateEmpty() {
          return new GmoInfo();
        }
        public static GmoInfo DefaultInstance {
          get { return defaultInstance; }
        }
        public override void Init() {
        }
        public override void Finish() {
        }
        /// <summary>
        /// Fills a fresh GmoInfo from a byte array. Fields not present keep their zero defaults and
        /// their freshly built nested objects.
        /// </summary>
        public static GmoInfo ParseFrom(byte[] data) {
          GmoInfo result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static GmoInfo ParseFrom(global::System.IO.Stream input) {
          GmoInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static GmoInfo ParseFrom(pb::CodedInputStream input) {
          GmoInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        /// <summary>
        /// Field numbers 16 and up need a two-byte varint tag, so every case from 128 upward here
        /// costs one more byte per field on the wire than cases 8 to 120.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch(tag) {
              case 0: {
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              default: {
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              }
              // 384 = 48 << 3 | 0, the varint tag for GmoNo.
              case 384: {
                input.ReadInt32(ref GmoNo);
                break;
              }
              case 8: {
                input.ReadBool(ref Disp);
                break;
              }
              case 16: {
                input.ReadBool(ref Copy);
                break;
              }
              case 24: {
                input.ReadInt32(ref SortMode);
                break;
              }
              case 32: {
                input.ReadBool(ref Fog);
                break;
              }
              case 40: {
                input.ReadBool(ref Calling);
                break;
              }
              case 48: {
                input.ReadBool(ref Pth);
                break;
              }
              case 56: {
                input.ReadBool(ref Tex);
                break;
              }
              case 64: {
                input.ReadBool(ref Light);
                break;
              }
              case 72: {
                input.ReadBool(ref NoLight);
                break;
              }
              case 80: {
                input.ReadInt32(ref Antialias);
                break;
              }
              case 88: {
                input.ReadInt32(ref Edge);
                break;
              }
              case 96: {
                input.ReadInt32(ref Zsort);
                break;
              }
              case 104: {
                input.ReadInt32(ref OffscrType);
                break;
              }
              // Tag 114 = 14 << 3 | 2. The existing OffColor object is passed to ReadMessage, so
              // the nested record is read into that object rather than into a new one.
              case 114: {
                input.ReadMessage(OffColor);
                break;
              }
              case 120: {
                input.ReadInt32(ref EazyShadow);
                break;
              }
              case 128: {
                input.ReadInt32(ref EazyShadowF);
                break;
              }
              case 136: {
                input.ReadInt32(ref HdrType);
                break;
              }
              case 144: {
                input.ReadInt32(ref AlphaMode);
                break;
              }
              case 152: {
                input.ReadInt32(ref AlphaModeSet);
                break;
              }
              case 160: {
                input.ReadInt32(ref Alpha);
                break;
              }
              // Tag 168 = 21 << 3 | 0. The value is read as an enum into RotType.
              case 168: {
                input.ReadEnum(ref RotType);
                break;
              }
              case 176: {
                input.ReadInt32(ref Edram);
                break;
              }
              case 184: {
                input.ReadInt32(ref Projector);
                break;
              }
              case 192: {
                input.ReadInt32(ref ColDisp);
                break;
              }
              case 200: {
                input.ReadInt32(ref BackShadow);
                break;
              }
              case 208: {
                input.ReadInt32(ref AnimeSync);
                break;
              }
              // Tags 218 and 226 are fields 27 and 28, length-delimited. They fill the existing
              // Col and EdgeCol objects.
              case 218: {
                input.ReadMessage(Col);
                break;
              }
              case 226: {
                input.ReadMessage(EdgeCol);
                break;
              }
              case 232: {
                input.ReadBool(ref Anime);
                break;
              }
              case 240: {
                input.ReadInt32(ref AnimeSubframe);
                break;
              }
              case 248: {
                input.ReadInt32(ref DispGroup);
                break;
              }
              case 256: {
                input.ReadInt32(ref DispGroupCheck);
                break;
              }
              case 264: {
                input.ReadInt32(ref FileNo);
                break;
              }
              case 272: {
                input.ReadInt32(ref TexNo);
                break;
              }
              case 280: {
                input.ReadInt32(ref FreeFrame);
                break;
              }
              case 288: {
                input.ReadInt32(ref AniSc);
                break;
              }
              case 296: {
                input.ReadInt32(ref AniScMax);
                break;
              }
              case 304: {
                input.ReadInt32(ref Pri);
                break;
              }
              case 312: {
                input.ReadInt32(ref GroupPri);
                break;
              }
              // Tags 322, 330 and 338 are fields 40 to 42, each a DrsVector3 read into the object
              // already held.
              case 322: {
                input.ReadMessage(Pos);
                break;
              }
              case 330: {
                input.ReadMessage(Rot);
                break;
              }
              case 338: {
                input.ReadMessage(Scale);
                break;
              }
              // Tag 346 = 43 << 3 | 2, read into the existing DrsMatrix4.
              case 346: {
                input.ReadMessage(Matrix);
                break;
              }
              // 357 = 44 << 3 | 5. Wire type 5 is a fixed 32-bit value, which is how the float
              // AniSpd is carried.
              case 357: {
                input.ReadFloat(ref AniSpd);
                break;
              }
              case 360: {
                input.ReadInt32(ref SissorOff);
                break;
              }
              case 368: {
                input.ReadInt32(ref EnumSort);
                break;
              }
              case 376: {
                input.ReadInt32(ref DataNo);
                break;
              }
            }
          }
        }
        #region message Fields
        public int GmoNo;
        public bool Disp;
        public bool Copy;
        public int SortMode;
        public bool Fog;
        public bool Calling;
        public bool Pth;
        public bool Tex;
        public bool Light;
        public bool NoLight;
        public int Antialias;
        public int Edge;
        public int Zsort;
        public int OffscrType;
        /// <summary>
        /// The nested message fields start as new empty objects. MergeFrom reads into them, and
        /// WriteTo sends them whenever they are non-null.
        /// </summary>
        public DrsColor OffColor = new DrsColor();
        public int EazyShadow;
        public int EazyShadowF;
        public int HdrType;
        public int AlphaMode;
        public int AlphaModeSet;
        public int Alpha;
        /// <summary>
        /// Enum-typed. Its default is Yxz, the value the write and size code compare against.
        /// </summary>
        public Msg.DrawFrame.Types.RotType RotType;
        public int Edram;
        public int Projector;
        public int ColDisp;
        public int BackShadow;
        public int AnimeSync;
        public DrsColor Col = new DrsColor();
        public DrsColor EdgeCol = new DrsColor();
        public bool Anime;
        public int AnimeSubframe;
        public int DispGroup;
        public int DispGroupCheck;
        public int FileNo;
        public int TexNo;
        public int FreeFrame;
        public int AniSc;
        public int AniScMax;
        public int Pri;
        public int GroupPri;
        public DrsVector3 Pos = new DrsVector3();
        public DrsVector3 Rot = new DrsVector3();
        public DrsVector3 Scale = new DrsVector3();
        public DrsMatrix4 Matrix = new DrsMatrix4();
        /// <summary>
        /// The only floating-point field in GmoInfo. It is carried as fixed32, so it always costs 4
        /// value bytes when present.
        /// </summary>
        public float AniSpd;
        public int SissorOff;
        public int EnumSort;
        public int DataNo;
        #endregion
        
        #region message Properties
        /// <summary>
        /// Writes GmoNo (field 48) first and then fields 1 to 47 in ascending order. Each write is
        /// guarded by the same non-default test that the size code uses.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (GmoNo != 0) {
            output.WriteInt32(48, GmoNo);
          }
          if (Disp) {
            output.WriteBool(1, Disp);
          }
          if (Copy) {
            output.WriteBool(2, Copy);
          }
          if (SortMode != 0) {
            output.WriteInt32(3, SortMode);
          }
          if (Fog) {
            output.WriteBool(4, Fog);
          }
          if (Calling) {
            output.WriteBool(5, Calling);
          }
          if (Pth) {
            output.WriteBool(6, Pth);
          }
          if (Tex) {
            output.WriteBool(7, Tex);
          }
          if (Light) {
            output.WriteBool(8, Light);
          }
          if (NoLight) {
            output.WriteBool(9, NoLight);
          }
          if (Antialias != 0) {
            output.WriteInt32(10, Antialias);
          }
          if (Edge != 0) {
            output.WriteInt32(11, Edge);
          }
          if (Zsort != 0) {
            output.WriteInt32(12, Zsort);
          }
          if (OffscrType != 0) {
            output.WriteInt32(13, OffscrType);
          }
          // Only a null check guards the nested messages. Since they start non-null, they go out
          // on every write, even when all their contents are defaults, unless a caller sets them
          // to null.
          if (OffColor != null) {
            output.WriteMessage(14, OffColor);
          }
          if (EazyShadow != 0) {
            output.WriteInt32(15, EazyShadow);
          }
          if (EazyShadowF != 0) {
            output.WriteInt32(16, EazyShadowF);
          }
          if (HdrType != 0) {
            output.WriteInt32(17, HdrType);
          }
          if (AlphaMode != 0) {
            output.WriteInt32(18, AlphaMode);
          }
          if (AlphaModeSet != 0) {
            output.WriteInt32(19, AlphaModeSet);
          }
          if (Alpha != 0) {
            output.WriteInt32(20, Alpha);
          }
          // The enum is compared against Yxz rather than 0. The cast to int supplies the number
          // that goes on the wire.
          if (RotType != global::Msg.DrawFrame.Types.RotType.Yxz) {
            output.WriteEnum(21, (int) RotType, RotType);
          }
          if (Edram != 0) {
            output.WriteInt32(22, Edram);
          }
          if (Projector != 0) {
            output.WriteInt32(23, Projector);
          }
          if (ColDisp != 0) {
            output.WriteInt32(24, ColDisp);
          }
          if (BackShadow != 0) {
            output.WriteInt32(25, BackShadow);
          }
          if (AnimeSync != 0) {
            output.WriteInt32(26, AnimeSync);
          }
          if (Col != null) {
            output.WriteMessage(27, Col);
          }
          if (EdgeCol != null) {
            output.WriteMessage(28, EdgeCol);
          }
          if (Anime) {
            output.WriteBool(29, Anime);
          }
          if (AnimeSubframe != 0) {
            output.WriteInt32(30, AnimeSubframe);
          }
          if (DispGroup != 0) {
            output.WriteInt32(31, DispGroup);
          }
          if (DispGroupCheck != 0) {
            output.WriteInt32(32, DispGroupCheck);
          }
          if (FileNo != 0) {
            output.WriteInt32(33, FileNo);
          }
          if (TexNo != 0) {
            output.WriteInt32(34, TexNo);
          }
          if (FreeFrame != 0) {
            output.WriteInt32(35, FreeFrame);
          }
          if (AniSc != 0) {
            output.WriteInt32(36, AniSc);
          }
          if (AniScMax != 0) {
            output.WriteInt32(37, AniScMax);
          }
          if (Pri != 0) {
            output.WriteInt32(38, Pri);
          }
          if (GroupPri != 0) {
            output.WriteInt32(39, GroupPri);
          }
          if (Pos != null) {
            output.WriteMessage(40, Pos);
          }
          if (Rot != null) {
            output.WriteMessage(41, Rot);
          }
          if (Scale != null) {
            output.WriteMessage(42, Scale);
          }
          if (Matrix != null) {
            output.WriteMessage(43, Matrix);
          }
          // In C#, -0.0f == 0F, so negative zero is left out as well and reads back as positive
          // zero. NaN compares unequal to 0F, so a NaN is written.
          if (AniSpd != 0F) {
            output.WriteFloat(44, AniSpd);
          }
          if (SissorOff != 0) {
            output.WriteInt32(45, SissorOff);
          }
          if (EnumSort != 0) {
            output.WriteInt32(46, EnumSort);
          }
          if (DataNo != 0) {
            output.WriteInt32(47, DataNo);
          }
        }

        /// <summary>
        /// Recomputed on every read, including a walk through all nine nested color, vector and
        /// matrix objects.
        /// </summary>
        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        /// <summary>
        /// For example, GmoNo = 1 costs 3 bytes (a two-byte tag for 384 plus one value byte), and
        /// Disp = true costs 2.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (GmoNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(48, GmoNo);
          }
          if (Disp) {
            size += pb::CodedOutputStream.ComputeBoolSize(1, Disp);
          }
          if (Copy) {
            size += pb::CodedOutputStream.ComputeBoolSize(2, Copy);
          }
          if (SortMode != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(3, SortMode);
          }
          if (Fog) {
            size += pb::CodedOutputStream.ComputeBoolSize(4, Fog);
          }
          if (Calling) {
            size += pb::CodedOutputStream.ComputeBoolSize(5, Calling);
          }
          if (Pth) {
            size += pb::CodedOutputStream.ComputeBoolSize(6, Pth);
          }
          if (Tex) {
            size += pb::CodedOutputStream.ComputeBoolSize(7, Tex);
          }
          if (Light) {
            size += pb::CodedOutputStream.ComputeBoolSize(8, Light);
          }
          if (NoLight) {
            size += pb::CodedOutputStream.ComputeBoolSize(9, NoLight);
          }
          if (Antialias != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(10, Antialias);
          }
          if (Edge != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(11, Edge);
          }
          if (Zsort != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(12, Zsort);
          }
          if (OffscrType != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(13, OffscrType);
          }
          if (OffColor != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(14, OffColor);
          }
          if (EazyShadow != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(15, EazyShadow);
          }
          if (EazyShadowF != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(16, EazyShadowF);
          }
          if (HdrType != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(17, HdrType);
          }
          if (AlphaMode != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(18, AlphaMode);
          }
          if (AlphaModeSet != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(19, AlphaModeSet);
          }
          if (Alpha != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(20, Alpha);
          }
          if (RotType != global::Msg.DrawFrame.Types.RotType.Yxz) {
            size += pb::CodedOutputStream.ComputeEnumSize(21, (int) RotType);
          }
          if (Edram != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(22, Edram);
          }
          if (Projector != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(23, Projector);
          }
          if (ColDisp != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(24, ColDisp);
          }
          if (BackShadow != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(25, BackShadow);
          }
          if (AnimeSync != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(26, AnimeSync);
          }
          if (Col != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(27, Col);
          }
          if (EdgeCol != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(28, EdgeCol);
          }
          if (Anime) {
            size += pb::CodedOutputStream.ComputeBoolSize(29, Anime);
          }
          if (AnimeSubframe != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(30, AnimeSubframe);
          }
          if (DispGroup != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(31, DispGroup);
          }
          if (DispGroupCheck != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(32, DispGroupCheck);
          }
          if (FileNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(33, FileNo);
          }
          if (TexNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(34, TexNo);
          }
          if (FreeFrame != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(35, FreeFrame);
          }
          if (AniSc != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(36, AniSc);
          }
          if (AniScMax != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(37, AniScMax);
          }
          if (Pri != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(38, Pri);
          }
          if (GroupPri != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(39, GroupPri);
          }
          if (Pos != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(40, Pos);
          }
          if (Rot != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(41, Rot);
          }
          if (Scale != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(42, Scale);
          }
          if (Matrix != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(43, Matrix);
          }
          // A float field here is a two-byte tag (field 44) plus a fixed 4-byte value, 6 bytes in
          // all.
          if (AniSpd != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(44, AniSpd);
          }
          if (SissorOff != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(45, SissorOff);
          }
          if (EnumSort != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(46, EnumSort);
          }
          if (DataNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(47, DataNo);
          }
          return size;
        }
        #endregion
        
      }
    
      /// <summary>
      /// Uses field numbers 1 to 30. SizeX and SizeY are fields 28 and 29 even though they are
      /// declared after H (field 6). SpecialPriority is field 30.
      /// </summary>
      public sealed class FontInfo : pb::Message {
        private static readonly FontInfo defaultInstance = new FontInfo();
        public static FontInfo CreateInstance() {
          FontInfo result = new FontInfo();
          result.Finish();
          return result;
        }
        public static FontInfo CreateEmpty() {
          return new FontInfo();
        }
        public static FontInfo DefaultInstance {
          get { return defaultInstance; }
        }
        public override void Init() {
        }
        public override void Finish() {
        }
        public static FontInfo ParseFrom(byte[] data) {
          FontInfo result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static FontInfo ParseFrom(global::System.IO.Stream input) {
          FontInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        /// <summary>
        /// Parses one FontInfo from a stream that is already positioned at it. DrawFrame instead
        /// passes CreateInstance to ReadMessageArray for list entries.
        /// </summary>
        public static FontInfo ParseFrom(pb::CodedInputStream input) {
          FontInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        /// <summary>
        /// Same tag loop as DrawFrame's. Case values combine the field number with the wire type,
        /// so the cases appear in declaration order rather than numeric order.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch(tag) {
              case 0: {
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              default: {
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              }
              case 8: {
                input.ReadInt32(ref No);
                break;
              }
              case 16: {
                // Tag 16 = field 2, varint. It is read as a FontDisp enum.
                input.ReadEnum(ref Disp);
                break;
              }
              case 24: {
                input.ReadInt32(ref CNo);
                break;
              }
              case 32: {
                input.ReadInt32(ref Type);
                break;
              }
              case 40: {
                input.ReadInt32(ref W);
                break;
              }
              case 48: {
                input.ReadInt32(ref H);
                break;
              }
              // 229 = 28 << 3 | 5 and 237 = 29 << 3 | 5, fixed 32-bit floats for SizeX and SizeY.
              case 229: {
                input.ReadFloat(ref SizeX);
                break;
              }
              case 237: {
                input.ReadFloat(ref SizeY);
                break;
              }
              case 56: {
                input.ReadInt32(ref UOfset);
                break;
              }
              case 64: {
                input.ReadInt32(ref VOfset);
                break;
              }
              case 72: {
                input.ReadInt32(ref WOfset);
                break;
              }
              case 80: {
                input.ReadInt32(ref HOfset);
                break;
              }
              case 88: {
                input.ReadInt32(ref Pri);
                break;
              }
              case 96: {
                input.ReadInt32(ref Alpha);
                break;
              }
              case 104: {
                input.ReadInt32(ref Alpha2);
                break;
              }
              case 112: {
                input.ReadInt32(ref Fade);
                break;
              }
              case 120: {
                input.ReadInt32(ref FadeSp);
                break;
              }
              case 128: {
                input.ReadInt32(ref ColRotType);
                break;
              }
              case 136: {
                input.ReadInt32(ref SccisorFlg);
                break;
              }
              case 144: {
                input.ReadInt32(ref U);
                break;
              }
              case 152: {
                input.ReadInt32(ref V);
                break;
              }
              // Field 20 arrives either as single floats (165 = 20 << 3 | 5) or as one
              // length-delimited block (162 = 20 << 3 | 2). Both are appended to Xy, so repeated
              // records add to the list instead of replacing it.
              case 165:
              case 162: {
                if (Xy == null) Xy = new global::System.Collections.Generic.List<float>();
                input.ReadFloatArray(tag, Xy);
                break;
              }
              // Tag 170 = 21 << 3 | 2, read into the existing DrsVector2 in Pos.
              case 170: {
                input.ReadMessage(Pos);
                break;
              }
              // 181 = 22 << 3 | 5, the fixed32 float Rot.
              case 181: {
                input.ReadFloat(ref Rot);
                break;
              }
              // Tags 186, 194 and 202 are fields 23, 24 and 25, read into the existing Scale,
              // SccisorB and SccisorE objects.
              case 186: {
                input.ReadMessage(Scale);
                break;
              }
              case 194: {
                input.ReadMessage(SccisorB);
                break;
              }
              case 202: {
                input.ReadMessage(SccisorE);
                break;
              }
              case 208: {
                input.ReadInt32(ref Code);
                break;
              }
              case 216: {
                input.ReadInt32(ref BmpNo);
                break;
              }
              // 240 = 30 << 3 | 0, the varint for SpecialPriority.
              case 240: {
                input.ReadInt32(ref SpecialPriority);
                break;
              }
            }
          }
        }
        #region message Fields
        public int No;
        /// <summary>
        /// Enum field. Its default, Off, is never written.
        /// </summary>
        public Msg.DrawFrame.Types.FontDisp Disp;
        public int CNo;
        public int Type;
        public int W;
        public int H;
        public float SizeX;
        public float SizeY;
        public int UOfset;
        public int VOfset;
        public int WOfset;
        public int HOfset;
        public int Pri;
        public int Alpha;
        public int Alpha2;
        public int Fade;
        public int FadeSp;
        public int ColRotType;
        public int SccisorFlg;
        public int U;
        public int V;
        /// <summary>
        /// Starts empty. MergeFrom appends to it rather than replacing it, and the size code counts
        /// each element separately.
        /// </summary>
        public System.Collections.Generic.List<float> Xy = new System.Collections.Generic.List<float>();
        public DrsVector2 Pos = new DrsVector2();
        public float Rot;
        public DrsVector2 Scale = new DrsVector2();
        public DrsVector2 SccisorB = new DrsVector2();
        public DrsVector2 SccisorE = new DrsVector2();
        public int Code;
        public int BmpNo;
        public int SpecialPriority;
        #endregion
        
        #region message Properties
        /// <summary>
        /// Emits fields in declaration order, so 28 and 29 go out between 6 and 7. Readers dispatch
        /// by tag, so the order has no effect on decoding.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (No != 0) {
            output.WriteInt32(1, No);
          }
          // The enum is compared against FontDisp.Off, and its int value is what gets written.
          if (Disp != global::Msg.DrawFrame.Types.FontDisp.Off) {
            output.WriteEnum(2, (int) Disp, Disp);
          }
          if (CNo != 0) {
            output.WriteInt32(3, CNo);
          }
          if (Type != 0) {
            output.WriteInt32(4, Type);
          }
          if (W != 0) {
            output.WriteInt32(5, W);
          }
          if (H != 0) {
            output.WriteInt32(6, H);
          }
          if (SizeX != 0F) {
            output.WriteFloat(28, SizeX);
          }
          if (SizeY != 0F) {
            output.WriteFloat(29, SizeY);
          }
          if (UOfset != 0) {
            output.WriteInt32(7, UOfset);
          }
          if (VOfset != 0) {
            output.WriteInt32(8, VOfset);
          }
          if (WOfset != 0) {
            output.WriteInt32(9, WOfset);
          }
          if (HOfset != 0) {
            output.WriteInt32(10, HOfset);
          }
          if (Pri != 0) {
            output.WriteInt32(11, Pri);
          }
          if (Alpha != 0) {
            output.WriteInt32(12, Alpha);
          }
          if (Alpha2 != 0) {
            output.WriteInt32(13, Alpha2);
          }
          if (Fade != 0) {
            output.WriteInt32(14, Fade);
          }
          if (FadeSp != 0) {
            output.WriteInt32(15, FadeSp);
          }
          if (ColRotType != 0) {
            output.WriteInt32(16, ColRotType);
          }
          if (SccisorFlg != 0) {
            output.WriteInt32(17, SccisorFlg);
          }
          if (U != 0) {
            output.WriteInt32(18, U);
          }
          if (V != 0) {
            output.WriteInt32(19, V);
          }
          // A non-null list is always passed on. Whether an empty list produces any bytes is left
          // to WriteFloatArray.
          if (Xy != null) {
            output.WriteFloatArray(20, Xy);
          }
          if (Pos != null) {
            output.WriteMessage(21, Pos);
          }
          if (Rot != 0F) {
            output.WriteFloat(22, Rot);
          }
          if (Scale != null) {
            output.WriteMessage(23, Scale);
          }
          if (SccisorB != null) {
            output.WriteMessage(24, SccisorB);
          }
          if (SccisorE != null) {
            output.WriteMessage(25, SccisorE);
          }
          if (Code != 0) {
            output.WriteInt32(26, Code);
          }
          if (BmpNo != 0) {
            output.WriteInt32(27, BmpNo);
          }
          if (SpecialPriority != 0) {
            output.WriteInt32(30, SpecialPriority);
          }
        }

        /// <summary>
        /// Recomputed on each access.
        /// </summary>
        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        
        /// <summary>
        /// Mirrors WriteTo condition for condition. For example, No = 7 gives 2 bytes and SizeX =
        /// 1.5f gives 2 tag bytes (field 28 is above 15) plus 4, for 6.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (No != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(1, No);
          }
          if (Disp != global::Msg.DrawFrame.Types.FontDisp.Off) {
            size += pb::CodedOutputStream.ComputeEnumSize(2, (int) Disp);
          }
          if (CNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(3, CNo);
          }
          if (Type != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(4, Type);
          }
          if (W != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(5, W);
          }
          if (H != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(6, H);
          }
          if (SizeX != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(28, SizeX);
          }
          if (SizeY != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(29, SizeY);
          }
          if (UOfset != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(7, UOfset);
          }
          if (VOfset != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(8, VOfset);
          }
          if (WOfset != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(9, WOfset);
          }
          if (HOfset != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(10, HOfset);
          }
          if (Pri != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(11, Pri);
          }
          if (Alpha != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(12, Alpha);
          }
          if (Alpha2 != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(13, Alpha2);
          }
          if (Fade != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(14, Fade);
          }
          if (FadeSp != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(15, FadeSp);
          }
          if (ColRotType != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(16, ColRotType);
          }
          if (SccisorFlg != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(17, SccisorFlg);
          }
          if (U != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(18, U);
          }
          if (V != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(19, V);
          }
          // Counts one tagged float per element. Field 20 needs a two-byte tag, so each float
          // costs 6 bytes and a three-element Xy adds 18.
          if (Xy != null) {
            foreach (float element in Xy) {
              size += pb::CodedOutputStream.ComputeFloatSize(20, element);
            }
          }
          if (Pos != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(21, Pos);
          }
          if (Rot != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(22, Rot);
          }
          if (Scale != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(23, Scale);
          }
          if (SccisorB != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(24, SccisorB);
          }
          if (SccisorE != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(25, SccisorE);
          }
          if (Code != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(26, Code);
          }
          if (BmpNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(27, BmpNo);
          }
          if (SpecialPriority != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(30, SpecialPriority);
          }
          return size;
        }
        #endregion
        
      }
    
      /// <summary>
      /// Uses field numbers 1 to 15. No is declared first but is field 15, the largest number that
      /// still fits in a one-byte tag.
      /// </summary>
      public sealed class FontControlInfo : pb::Message {
        private static readonly FontControlInfo defaultInstance = new FontControlInfo();
        public static FontControlInfo CreateInstance() {
          FontControlInfo result = new FontControlInfo();
          result.Finish();
          return result;
        }
        public static FontControlInfo CreateEmpty() {
          return new FontControlInfo();
        }
        public static FontControlInfo DefaultInstance {
          get { return defaultInstance; }
        }
        public override void Init() {
        }
        public override void Finish() {
        }
        public static FontControlInfo ParseFrom(byte[] data) {
          FontControlInfo result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static FontControlInfo ParseFrom(global::System.IO.Stream input) {
          FontControlInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static FontControlInfo ParseFrom(pb::CodedInputStream input) {
          FontControlInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        /// <summary>
        /// All tags here fit in one byte, from 8 (field 1) up to 120 (field 15).
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch(tag) {
              case 0: {
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              default: {
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              }
              // 120 = 15 << 3 | 0, the varint for No.
              case 120: {
                input.ReadInt32(ref No);
                break;
              }
              case 8: {
                input.ReadInt32(ref FadeSpeed);
                break;
              }
              case 16: {
                input.ReadInt32(ref Alpha);
                break;
              }
              case 24: {
                input.ReadInt32(ref DispFlag);
                break;
              }
              case 32: {
                input.ReadBool(ref SpriteFlag);
                break;
              }
              case 40: {
                input.ReadInt32(ref HitFlag);
                break;
              }
              // Tag 96 = field 12, bool InterfaceFlag. Tags 112 and 104 are fields 14 and 13.
              case 96: {
                input.ReadBool(ref InterfaceFlag);
                break;
              }
              case 112: {
                input.ReadInt32(ref SpritePriMode);
                break;
              }
              case 104: {
                input.ReadInt32(ref SccisorFlg);
                break;
              }
              // 50 = 6 << 3 | 2. The existing DrsVector2 in OffsetPos is filled from the record.
              case 50: {
                input.ReadMessage(OffsetPos);
                break;
              }
              case 56: {
                input.ReadInt32(ref SpritePri);
                break;
              }
              // Tags 66 and 74 are fields 8 and 9, both DrsVector3. Tags 82 and 90 are fields 10
              // and 11, both DrsVector2.
              case 66: {
                input.ReadMessage(Pos);
                break;
              }
              case 74: {
                input.ReadMessage(Rot);
                break;
              }
              case 82: {
                input.ReadMessage(SccisorB);
                break;
              }
              case 90: {
                input.ReadMessage(SccisorE);
                break;
              }
            }
          }
        }
        #region message Fields
        public int No;
        public int FadeSpeed;
        public int Alpha;
        public int DispFlag;
        public bool SpriteFlag;
        public int HitFlag;
        public bool InterfaceFlag;
        public int SpritePriMode;
        public int SccisorFlg;
        /// <summary>
        /// Offset and scissor fields are two-component vectors, while Pos and Rot are
        /// three-component. They read and write through different nested types.
        /// </summary>
        public DrsVector2 OffsetPos = new DrsVector2();
        public int SpritePri;
        public DrsVector3 Pos = new DrsVector3();
        public DrsVector3 Rot = new DrsVector3();
        public DrsVector2 SccisorB = new DrsVector2();
        public DrsVector2 SccisorE = new DrsVector2();
        #endregion
        
        #region message Properties
        /// <summary>
        /// Order of output: 15 first, then 1 to 5, then 12, 14, 13, then 6 to 11. The four nested
        /// vectors are written whenever they are non-null.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (No != 0) {
            output.WriteInt32(15, No);
          }
          if (FadeSpeed != 0) {
            output.WriteInt32(1, FadeSpeed);
          }
          if (Alpha != 0) {
            output.WriteInt32(2, Alpha);
          }
          if (DispFlag != 0) {
            output.WriteInt32(3, DispFlag);
          }
          if (SpriteFlag) {
            output.WriteBool(4, SpriteFlag);
          }
          if (HitFlag != 0) {
            output.WriteInt32(5, HitFlag);
          }
          if (InterfaceFlag) {
            output.WriteBool(12, InterfaceFlag);
          }
          if (SpritePriMode != 0) {
            output.WriteInt32(14, SpritePriMode);
          }
          if (SccisorFlg != 0) {
            output.WriteInt32(13, SccisorFlg);
          }
          if (OffsetPos != null) {
            output.WriteMessage(6, OffsetPos);
          }
          if (SpritePri != 0) {
            output.WriteInt32(7, SpritePri);
          }
          if (Pos != null) {
            output.WriteMessage(8, Pos);
          }
          if (Rot != null) {
            output.WriteMessage(9, Rot);
          }
          if (SccisorB != null) {
            output.WriteMessage(10, SccisorB);
          }
          if (SccisorE != null) {
            output.WriteMessage(11, SccisorE);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        /// <summary>
        /// For example, No = 3 gives 2 bytes, and SpriteFlag = true gives 2 bytes.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (No != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(15, No);
          }
          if (FadeSpeed != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(1, FadeSpeed);
          }
          if (Alpha != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(2, Alpha);
          }
          if (DispFlag != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(3, DispFlag);
          }
          if (SpriteFlag) {
            size += pb::CodedOutputStream.ComputeBoolSize(4, SpriteFlag);
          }
          if (HitFlag != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(5, HitFlag);
          }
          if (InterfaceFlag) {
            size += pb::CodedOutputStream.ComputeBoolSize(12, InterfaceFlag);
          }
          if (SpritePriMode != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(14, SpritePriMode);
          }
          if (SccisorFlg != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(13, SccisorFlg);
          }
          if (OffsetPos != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(6, OffsetPos);
          }
          if (SpritePri != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(7, SpritePri);
          }
          if (Pos != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(8, Pos);
          }
          if (Rot != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(9, Rot);
          }
          if (SccisorB != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(10, SccisorB);
          }
          if (SccisorE != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(11, SccisorE);
          }
          return size;
        }
        #endregion
        
      }
    
      /// <summary>
      /// Uses field numbers 1 to 34. Offscr (33) is declared between Pri (15) and Col (16), and
      /// Depth is 34.
      /// </summary>
      public sealed class BillboardInfo : pb::Message {
        private static readonly BillboardInfo defaultInstance = new BillboardInfo();
        public static BillboardInfo CreateInstance() {
          BillboardInfo result = new BillboardInfo();
          result.Finish();
          return result;
        }
        public static BillboardInfo CreateEmpty() {
          return new BillboardInfo();
        }
        public static BillboardInfo DefaultInstance {
          get { return defaultInstance; }
        }
        public override void Init() {
        }
        public override void Finish() {
        }
        public static BillboardInfo ParseFrom(byte[] data) {
          BillboardInfo result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static BillboardInfo ParseFrom(global::System.IO.Stream input) {
          BillboardInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static BillboardInfo ParseFrom(pb::CodedInputStream input) {
          BillboardInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        /// <summary>
        /// Tags from 130 upward (field 16 and beyond) take two bytes. The float fields 17 to 25 all
        /// use wire type 5.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch(tag) {
              case 0: {
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              default: {
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              }
              // Field 1 arrives either as single floats (13 = 1 << 3 | 5) or as a length-delimited
              // block (10 = 1 << 3 | 2). Both append to Pos4.
              case 13:
              case 10: {
                if (Pos4 == null) Pos4 = new global::System.Collections.Generic.List<float>();
                input.ReadFloatArray(tag, Pos4);
                break;
              }
              case 18: {
                input.ReadMessage(Pos);
                break;
              }
              case 26: {
                input.ReadMessage(Vrot);
                break;
              }
              case 34: {
                input.ReadMessage(Scale);
                break;
              }
              case 42: {
                input.ReadMessage(Matrix);
                break;
              }
              // 48 = 6 << 3 | 0. The value is read as a PspBlendMode enum.
              case 48: {
                input.ReadEnum(ref AlphaMode);
                break;
              }
              case 56: {
                input.ReadInt32(ref No);
                break;
              }
              case 64: {
                input.ReadInt32(ref SprNo);
                break;
              }
              case 72: {
                input.ReadInt32(ref TexFileNo);
                break;
              }
              case 80: {
                input.ReadInt32(ref Disp);
                break;
              }
              case 88: {
                input.ReadInt32(ref Alpha);
                break;
              }
              case 96: {
                input.ReadInt32(ref Attr);
                break;
              }
              case 104: {
                input.ReadInt32(ref ShadType);
                break;
              }
              case 112: {
                input.ReadInt32(ref BillEnable);
                break;
              }
              case 120: {
                input.ReadInt32(ref Pri);
                break;
              }
              // 264 = 33 << 3 | 0, a two-byte varint tag for Offscr.
              case 264: {
                input.ReadInt32(ref Offscr);
                break;
              }
              // 130 = 16 << 3 | 2, read into the existing Col object.
              case 130: {
                input.ReadMessage(Col);
                break;
              }
              // 141 = 17 << 3 | 5. The fixed32 floats U, V, W, H, Zoomx, Zoomy, Cx, Cy and Rot
              // follow in steps of 8.
              case 141: {
                input.ReadFloat(ref U);
                break;
              }
              case 149: {
                input.ReadFloat(ref V);
                break;
              }
              case 157: {
                input.ReadFloat(ref W);
                break;
              }
              case 165: {
                input.ReadFloat(ref H);
                break;
              }
              case 173: {
                input.ReadFloat(ref Zoomx);
                break;
              }
              case 181: {
                input.ReadFloat(ref Zoomy);
                break;
              }
              case 189: {
                input.ReadFloat(ref Cx);
                break;
              }
              case 197: {
                input.ReadFloat(ref Cy);
                break;
              }
              case 205: {
                input.ReadFloat(ref Rot);
                break;
              }
              // Tags 208 to 256 are fields 26 to 32, all bools.
              case 208: {
                input.ReadBool(ref Pos4Flag);
                break;
              }
              case 216: {
                input.ReadBool(ref Cull);
                break;
              }
              case 224: {
                input.ReadBool(ref PosFlag);
                break;
              }
              case 232: {
                input.ReadBool(ref RotFlag);
                break;
              }
              case 240: {
                input.ReadBool(ref IsSprite);
                break;
              }
              case 248: {
                input.ReadBool(ref Is_3dSprite);
                break;
              }
              case 256: {
                input.ReadBool(ref Is_3dInterface);
                break;
              }
              // 272 = 34 << 3 | 0, the bool Depth.
              case 272: {
                input.ReadBool(ref Depth);
                break;
              }
            }
          }
        }
        #region message Fields
        /// <summary>
        /// A float list filled by appending. The flag fields below are separate, and nothing here
        /// ties Pos4Flag to whether Pos4 has entries.
        /// </summary>
        public System.Collections.Generic.List<float> Pos4 = new System.Collections.Generic.List<float>();
        public DrsVector3 Pos = new DrsVector3();
        public DrsVector3 Vrot = new DrsVector3();
        public DrsVector3 Scale = new DrsVector3();
        public DrsMatrix4 Matrix = new DrsMatrix4();
        /// <summary>
        /// Enum of type PspBlendMode. The write and size code compare it against zero.
        /// </summary>
        public PspBlendMode AlphaMode;
        public int No;
        public int SprNo;
        public int TexFileNo;
        public int Disp;
        public int Alpha;
        public int Attr;
        public int ShadType;
        public int BillEnable;
        public int Pri;
        public int Offscr;
        public DrsColor Col = new DrsColor();
        public float U;
        public float V;
        public float W;
        public float H;
        public float Zoomx;
        public float Zoomy;
        public float Cx;
        public float Cy;
        public float Rot;
        public bool Pos4Flag;
        public bool Cull;
        public bool PosFlag;
        public bool RotFlag;
        public bool IsSprite;
        public bool Is_3dSprite;
        public bool Is_3dInterface;
        public bool Depth;
        #endregion
        
        #region message Properties
        /// <summary>
        /// Writes fields 1 to 15, then 33, then 16 to 32, then 34, following declaration order.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (Pos4 != null) {
            output.WriteFloatArray(1, Pos4);
          }
          if (Pos != null) {
            output.WriteMessage(2, Pos);
          }
          if (Vrot != null) {
            output.WriteMessage(3, Vrot);
          }
          if (Scale != null) {
            output.WriteMessage(4, Scale);
          }
          if (Matrix != null) {
            output.WriteMessage(5, Matrix);
          }
          // The literal 0 converts implicitly to any enum type, so this tests AlphaMode against
          // whichever PspBlendMode member has the value zero.
          if (AlphaMode != 0) {
            output.WriteEnum(6, (int) AlphaMode, AlphaMode);
          }
          if (No != 0) {
            output.WriteInt32(7, No);
          }
          if (SprNo != 0) {
            output.WriteInt32(8, SprNo);
          }
          if (TexFileNo != 0) {
            output.WriteInt32(9, TexFileNo);
          }
          if (Disp != 0) {
            output.WriteInt32(10, Disp);
          }
          if (Alpha != 0) {
            output.WriteInt32(11, Alpha);
          }
          if (Attr != 0) {
            output.WriteInt32(12, Attr);
          }
          if (ShadType != 0) {
            output.WriteInt32(13, ShadType);
          }
          if (BillEnable != 0) {
            output.WriteInt32(14, BillEnable);
          }
          if (Pri != 0) {
            output.WriteInt32(15, Pri);
          }
          // Offscr uses a two-byte tag (264), so a non-zero value costs at least 3 bytes.
          if (Offscr != 0) {
            output.WriteInt32(33, Offscr);
          }
          if (Col != null) {
            output.WriteMessage(16, Col);
          }
          if (U != 0F) {
            output.WriteFloat(17, U);
          }
          if (V != 0F) {
            output.WriteFloat(18, V);
          }
          if (W != 0F) {
            output.WriteFloat(19, W);
          }
          if (H != 0F) {
            output.WriteFloat(20, H);
          }
          if (Zoomx != 0F) {
            output.WriteFloat(21, Zoomx);
          }
          if (Zoomy != 0F) {
            output.WriteFloat(22, Zoomy);
          }
          if (Cx != 0F) {
            output.WriteFloat(23, Cx);
          }
          if (Cy != 0F) {
            output.WriteFloat(24, Cy);
          }
          if (Rot != 0F) {
            output.WriteFloat(25, Rot);
          }
          if (Pos4Flag) {
            output.WriteBool(26, Pos4Flag);
          }
          if (Cull) {
            output.WriteBool(27, Cull);
          }
          if (PosFlag) {
            output.WriteBool(28, PosFlag);
          }
          if (RotFlag) {
            output.WriteBool(29, RotFlag);
          }
          if (IsSprite) {
            output.WriteBool(30, IsSprite);
          }
          if (Is_3dSprite) {
            output.WriteBool(31, Is_3dSprite);
          }
          if (Is_3dInterface) {
            output.WriteBool(32, Is_3dInterface);
          }
          if (Depth) {
            output.WriteBool(34, Depth);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        private int CalcSerializedSize() {
          int size = 0;
          // Field 1 has a one-byte tag, so each element costs 5 bytes and a four-element Pos4 adds
          // 20.
          if (Pos4 != null) {
            foreach (float element in Pos4) {
              size += pb::CodedOutputStream.ComputeFloatSize(1, element);
            }
          }
          if (Pos != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(2, Pos);
          }
          if (Vrot != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(3, Vrot);
          }
          if (Scale != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(4, Scale);
          }
          if (Matrix != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(5, Matrix);
          }
          // Same zero test as WriteTo. ComputeEnumSize gets the int value, as WriteEnum does.
          if (AlphaMode != 0) {
            size += pb::CodedOutputStream.ComputeEnumSize(6, (int) AlphaMode);
          }
          if (No != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(7, No);
          }
          if (SprNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(8, SprNo);
          }
          if (TexFileNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(9, TexFileNo);
          }
          if (Disp != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(10, Disp);
          }
          if (Alpha != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(11, Alpha);
          }
          if (Attr != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(12, Attr);
          }
          if (ShadType != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(13, ShadType);
          }
          if (BillEnable != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(14, BillEnable);
          }
          if (Pri != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(15, Pri);
          }
          if (Offscr != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(33, Offscr);
          }
          if (Col != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(16, Col);
          }
          if (U != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(17, U);
          }
          if (V != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(18, V);
          }
          if (W != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(19, W);
          }
          if (H != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(20, H);
          }
          if (Zoomx != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(21, Zoomx);
          }
          if (Zoomy != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(22, Zoomy);
          }
          if (Cx != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(23, Cx);
          }
          if (Cy != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(24, Cy);
          }
          if (Rot != 0F) {
            size += pb::CodedOutputStream.ComputeFloatSize(25, Rot);
          }
          if (Pos4Flag) {
            size += pb::CodedOutputStream.ComputeBoolSize(26, Pos4Flag);
          }
          if (Cull) {
            size += pb::CodedOutputStream.ComputeBoolSize(27, Cull);
          }
          if (PosFlag) {
            size += pb::CodedOutputStream.ComputeBoolSize(28, PosFlag);
          }
          if (RotFlag) {
            size += pb::CodedOutputStream.ComputeBoolSize(29, RotFlag);
          }
          if (IsSprite) {
            size += pb::CodedOutputStream.ComputeBoolSize(30, IsSprite);
          }
          if (Is_3dSprite) {
            size += pb::CodedOutputStream.ComputeBoolSize(31, Is_3dSprite);
          }
          if (Is_3dInterface) {
            size += pb::CodedOutputStream.ComputeBoolSize(32, Is_3dInterface);
          }
          if (Depth) {
            size += pb::CodedOutputStream.ComputeBoolSize(34, Depth);
          }
          return size;
        }
        #endregion
        
      }
    
      /// <summary>
      /// Holds two byte blobs, Ib and Vb, with two counts, IbNum and VbNum. Nothing in this class
      /// relates the counts to the lengths of the blobs. In the shown code it is reached through
      /// PolyInfo.VtxPoly.
      /// </summary>
      public sealed class VtxDat : pb::Message {
        private static readonly VtxDat defaultInstance = new VtxDat();
        public static VtxDat CreateInstance() {
          VtxDat result = new VtxDat();
          result.Finish();
          return result;
        }
        public static VtxDat CreateEmpty() {
          return new VtxDat();
        }
        public static VtxDat DefaultInstance {
          get { return defaultInstance; }
        }
        public override void Init() {
        }
        public override void Finish() {
        }
        public static VtxDat ParseFrom(byte[] data) {
          VtxDat result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static VtxDat ParseFrom(global::System.IO.Stream input) {
          VtxDat result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static VtxDat ParseFrom(pb::CodedInputStream input) {
          VtxDat result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        /// <summary>
        /// Four fields, all with one-byte tags: 10 and 18 for the byte blobs, 24 and 32 for the
        /// counts.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch(tag) {
              case 0: {
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              default: {
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              }
              // 10 = 1 << 3 | 2, length-delimited. ReadBytes takes a ref, so the ByteString held
              // in Ib is replaced, not appended to.
              case 10: {
                input.ReadBytes(ref Ib);
                break;
              }
              case 18: {
                input.ReadBytes(ref Vb);
                break;
              }
              // Tags 24 and 32 are fields 3 and 4, varints read into IbNum and VbNum.
              case 24: {
                input.ReadInt32(ref IbNum);
                break;
              }
              case 32: {
                input.ReadInt32(ref VbNum);
                break;
              }
            }
          }
        }
        #region message Fields
        /// <summary>
        /// Both blobs start as ByteString instances rather than null.
        /// </summary>
        public pb::ByteString Ib = new pb::ByteString();
        public pb::ByteString Vb = new pb::ByteString();
        public int IbNum;
        public int VbNum;
        #endregion
        
        #region message Properties
        /// <summary>
        /// Writes fields 1 to 4 in number order. The counts go out only when they are non-zero.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (!object.ReferenceEquals(Ib, new pb::ByteString())) {
            output.WriteBytes(1, Ib);
          }
          if (!object.ReferenceEquals(Vb, new pb::ByteString())) {
            output.WriteBytes(2, Vb);
          }
          if (IbNum != 0) {
            output.WriteInt32(3, IbNum);
          }
          if (VbNum != 0) {
            output.WriteInt32(4, VbNum);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        /// <summary>
        /// ComputeBytesSize counts the tag, the length prefix and the bytes. For example, a
        /// 100-byte Ib adds 1 + 1 + 100 = 102, since 100 fits in a one-byte varint.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (!object.ReferenceEquals(Ib, new pb::ByteString())) {
            size += pb::CodedOutputStream.ComputeBytesSize(1, Ib);
          }
          if (!object.ReferenceEquals(Vb, new pb::ByteString())) {
            size += pb::CodedOutputStream.ComputeBytesSize(2, Vb);
          }
          if (IbNum != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(3, IbNum);
          }
          if (VbNum != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(4, VbNum);
          }
          return size;
        }
        #endregion
        
      }
    
      /// <summary>
      /// Uses field numbers 1 to 22. Type is declared second but is field 16, and TexNo,
      /// DispTexAlpha, Alpha and AlphaMode are 18, 19, 21 and 22.
      /// </summary>
      public sealed class PolyInfo : pb::Message {
        private static readonly PolyInfo defaultInstance = new PolyInfo();
        public static PolyInfo CreateInstance() {
          PolyInfo result = new PolyInfo();
          result.Finish();
          return result;
        }
        public static PolyInfo CreateEmpty() {
          return new PolyInfo();
        }
        public static PolyInfo DefaultInstance {
          get { return defaultInstance; }
        }
        public override void Init() {
        }
        public override void Finish() {
        }
        public static PolyInfo ParseFrom(byte[] data) {
          PolyInfo result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static PolyInfo ParseFrom(global::System.IO.Stream input) {
          PolyInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static PolyInfo ParseFrom(pb::CodedInputStream input) {
          PolyInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        /// <summary>
        /// Cases follow declaration order. The tags 128, 144, 152, 168 and 176 belong to fields
        /// above 15, so each of these fields takes a two-byte tag.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch(tag) {
              case 0: {
                throw pb::InvalidProtocolBufferException.InvalidTag();
              }
              default: {
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              }
              case 8: {
                input.ReadInt32(ref No);
                break;
              }
              // 128 = 16 << 3 | 0. The value is read as a PolyType enum.
              case 128: {
                input.ReadEnum(ref Type);
                break;
              }
              case 16: {
                input.ReadBool(ref Disp);
                break;
              }
              case 24: {
                input.ReadBool(ref Fog);
                break;
              }
              case 32: {
                input.ReadBool(ref Calling);
                break;
              }
              case 40: {
                input.ReadBool(ref Depth);
                break;
              }
              case 48: {
                input.ReadBool(ref Light);
                break;
              }
              case 56: {
                input.ReadBool(ref Zsort);
                break;
              }
              case 64: {
                input.ReadInt32(ref OffscrType);
                break;
              }
              // 74 = 9 << 3 | 2, read into the existing OffscrColor. Tag 82 (field 10) does the
              // same for Color.
              case 74: {
                input.ReadMessage(OffscrColor);
                break;
              }
              // 176 = 22 << 3 | 0, a PspBlendMode enum. The next case, 168, is field 21 (Alpha).
              case 176: {
                input.ReadEnum(ref AlphaMode);
                break;
              }
              case 168: {
                input.ReadInt32(ref Alpha);
                break;
              }
              case 82: {
                input.ReadMessage(Color);
                break;
              }
              case 144: {
                input.ReadInt32(ref TexNo);
                break;
              }
              case 88: {
                input.ReadInt32(ref Pri);
                break;
              }
              // Tags 98, 106 and 114 are fields 12 to 14, each read into the DrsVector3 object
              // already held.
              case 98: {
                input.ReadMessage(Pos);
                break;
              }
              case 106: {
                input.ReadMessage(Rot);
                break;
              }
              case 114: {
                input.ReadMessage(Scale);
                break;
              }
              case 152: {
                input.ReadBool(ref DispTexAlpha);
                break;
              }
              // 122 = 15 << 3 | 2. Each record adds one DrsVector3 built by
              // DrsVector3.CreateInstance, and existing points are kept.
              case 122: {
                if (Points == null) Points = new global::System.Collections.Generic.List<DrsVector3>();
                input.ReadMessageArray(tag, Points, DrsVector3.CreateInstance);
                break;
              }
              // 138 = 17 << 3 | 2. It fills the existing VtxDat object, so its blobs nest inside
              // this message.
              case 138: {
                input.ReadMessage(VtxPoly);
                break;
              }
            }
          }
        }
        #region message Fields
        public int No;
        public Msg.DrawFrame.Types.PolyType Type;
        public bool Disp;
        public bool Fog;
        public bool Calling;
        public bool Depth;
        public bool Light;
        /// <summary>
        /// A bool here, while GmoInfo.Zsort is an int. The two use different encodings on the wire.
        /// </summary>
        public bool Zsort;
        public int OffscrType;
        public DrsColor OffscrColor = new DrsColor();
        public PspBlendMode AlphaMode;
        public int Alpha;
        public DrsColor Color = new DrsColor();
        public int TexNo;
        public int Pri;
        public DrsVector3 Pos = new DrsVector3();
        public DrsVector3 Rot = new DrsVector3();
        public DrsVector3 Scale = new DrsVector3();
        public bool DispTexAlpha;
        /// <summary>
        /// Repeated nested vectors, kept in input order.
        /// </summary>
        public System.Collections.Generic.List<DrsVector3> Points = new System.Collections.Generic.List<DrsVector3>();
        /// <summary>
        /// Starts as a new VtxDat, so WriteTo sends field 17 unless a caller sets it to null.
        /// </summary>
        public DrawFrame.Types.VtxDat VtxPoly = new DrawFrame.Types.VtxDat();
        #endregion
        
        #region message Properties
        /// <summary>
        /// Output order follows declaration order, not field number; for example, 16 comes right
        /// after 1, and 22 before 21. Defaults are left out as elsewhere: Vec for Type, zero for
        /// AlphaMode and the ints, false for the bools.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (No != 0) {
            output.WriteInt32(1, No);
          }
          // Compared against PolyType.Vec, the zero member. Its int value is written as field 16.
          if (Type != global::Msg.DrawFrame.Types.PolyType.Vec) {
            output.WriteEnum(16, (int) Type, Type);
          }
          if (Disp) {
            output.WriteBool(2, Disp);
          }
          if (Fog) {
            output.WriteBool(3, Fog);
          }
          if (Calling) {
            output.WriteBool(4, Calling);
          }
          if (Depth) {
            output.WriteBool(5, Depth);
          }
          if (Light) {
            output.WriteBool(6, Light);
          }
          if (Zsort) {
            output.WriteBool(7, Zsort);
          }
          if (OffscrType != 0) {
            output.WriteInt32(8, OffscrType);
          }
          if (OffscrColor != null) {
            output.WriteMessage(9, OffscrColor);
          }
          if (AlphaMode != 0) {
            output.WriteEnum(22, (int) AlphaMode, AlphaMode);
          }
          if (Alpha != 0) {
            output.WriteInt32(21, Alpha);
          }
          if (Color != null) {
            output.WriteMessage(10, Color);
          }
          if (TexNo != 0) {
            output.WriteInt32(18, TexNo);
          }
          if (Pri != 0) {
            output.WriteInt32(11, Pri);
          }
          if (Pos != null) {
            output.WriteMessage(12, Pos);
          }
          if (Rot != null) {
            output.WriteMessage(13, Rot);
          }
          if (Scale != null) {
            output.WriteMessage(14, Scale);
          }
          if (DispTexAlpha) {
            output.WriteBool(19, DispTexAlpha);
          }
          // A non-null Points list is passed to WriteMessageArray under field 15, one message per
          // element.
          if (Points != null) {
            output.WriteMessageArray(15, Points);
          }
          // VtxPoly's whole byte content is written inside this PolyInfo, which in turn sits
          // inside a DrawFrame PolyInfos entry. Large blobs therefore grow every enclosing length
          // prefix.
          if (VtxPoly != null) {
            output.WriteMessage(17, VtxPoly);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        /// <summary>
        /// Mirrors WriteTo. For example, Type = Line (1) costs 3 bytes: a two-byte tag for 128 plus
        /// one value byte.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (No != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(1, No);
          }
          if (Type != global::Msg.DrawFrame.Types.PolyType.Vec) {
            size += pb::CodedOutputStream.ComputeEnumSize(16, (int) Type);
          }
          if (Disp) {
            size += pb::CodedOutputStream.ComputeBoolSize(2, Disp);
          }
          if (Fog) {
            size += pb::CodedOutputStream.ComputeBoolSize(3, Fog);
          }
          if (Calling) {
            size += pb::CodedOutputStream.ComputeBoolSize(4, Calling);
          }
          if (Depth) {
            size += pb::CodedOutputStream.ComputeBoolSize(5, Depth);
          }
          if (Light) {
            size += pb::CodedOutputStream.ComputeBoolSize(6, Light);
          }
          if (Zsort) {
            size += pb::CodedOutputStream.ComputeBoolSize(7, Zsort);
          }
          if (OffscrType != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(8, OffscrType);
          }
          if (OffscrColor != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(9, OffscrColor);
          }
          if (AlphaMode != 0) {
            size += pb::CodedOutputStream.ComputeEnumSize(22, (int) AlphaMode);
          }
          if (Alpha != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(21, Alpha);
          }
          if (Color != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(10, Color);
          }
          if (TexNo != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(18, TexNo);
          }
          if (Pri != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(11, Pri);
          }
          if (Pos != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(12, Pos);
          }
          if (Rot != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(13, Rot);
          }
          if (Scale != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(14, Scale);
          }
          if (DispTexAlpha) {
            size += pb::CodedOutputStream.ComputeBoolSize(19, DispTexAlpha);
          }
          if (Points != null) {
            // Each point is counted with its own tag and length prefix, so n points add n times
            // the size of one encoded DrsVector3 record.
            foreach (DrsVector3 element in Points) {
              size += pb::CodedOutputStream.ComputeMessageSize(15, element);
            }
          }
          if (VtxPoly != null) {
            size += pb::CodedOutputStream.ComputeMessageSize(17, VtxPoly);
          }
          return size;
        }
        #endregion
        
      }
    
    }
    #endregion
    
  }
  
}
