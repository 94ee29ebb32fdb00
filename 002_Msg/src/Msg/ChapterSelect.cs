/*
 * Holds the chapter-selection state as a protocol buffer message with three fields: a Mode enum,
 * an integer ChapterCursor and a nested ChapterInfo message. ChapterInfo holds a maximum chapter
 * count and a list of per-chapter values. Each ParseFrom builds an instance through CreateInstance
 * and hands the input to MergeFrom, which reads tagged fields into the public fields in whatever
 * order they arrive. WriteTo and CalcSerializedSize test each field under the same conditions, so
 * a field added to or changed in one needs the same test in the other. IsActive and IsMain read
 * only Mode.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {

  public sealed class ChapterSelect : pb::Message, IInputProto, IStateMachineProto {
    /// <summary>
    /// Field 1. Its zero value, EStatusNone, is the default and is left out of the output.
    /// </summary>
    public ChapterSelect.Types.Mode Mode;
    public int ChapterCursor;
    /// <summary>
    /// Field 3. It is created up front so that MergeFrom can merge into it and WriteTo always finds
    /// it non-null. As a result, an empty ChapterInfo is still written, as a tag plus a zero
    /// length.
    /// </summary>
    public ChapterSelect.Types.ChapterInfo ChapterInfo = new ChapterSelect.Types.ChapterInfo();

    public ChapterSelect() {
    }
    /// <summary>
    /// A single shared object returned by DefaultInstance. Its fields are public and mutable, so
    /// changing it changes it for every caller.
    /// </summary>
    private static readonly ChapterSelect defaultInstance = new ChapterSelect();
    /// <summary>
    /// Constructor
    /// </summary>
    public static ChapterSelect CreateInstance() {
      // Unlike CreateEmpty, this runs Finish on the new object. Finish is empty here, so both
      // currently give equal results.
      var result = new ChapterSelect();
      result.Finish();
      return result;
    }

    /// <summary>
    /// Create empty GeneratedMessage
    /// </summary>
    public static ChapterSelect CreateEmpty() {
      return new ChapterSelect();
    }

    /// <summary>
    /// Default instance for initialization or null comparison
    /// </summary>
    public static ChapterSelect DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }
    #region Parse From Methods
    public static ChapterSelect ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static ChapterSelect ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static ChapterSelect ParseFrom(pb::CodedInputStream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    #endregion

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      // Each tag is the field number shifted left by three, OR'd with the wire type. Here 8 is
      // field 1 as a varint, 16 is field 2 as a varint and 26 is field 3 length-delimited. The
      // loop ends when ReadTag returns false.
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
            // A zero tag is never valid, so the input is rejected rather than skipped.
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          default: {
            // An end-group tag closes the enclosing group, so parsing stops here. Any other
            // unknown tag is skipped, so data carrying extra fields still parses.
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }
          case 16: {
            input.ReadInt32(ref ChapterCursor);
            break;
          }
          case 26: {
            // Merges into the existing ChapterInfo instead of replacing it, so a second field-3
            // entry adds to the first. This requires ChapterInfo to be non-null.
            input.ReadMessage(ChapterInfo);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      // A field equal to its default is omitted. A reader then leaves that field at its initial
      // value, which gives the same result.
      if (Mode != Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, (object) Mode);
      }
      if (ChapterCursor != 0) {
        output.WriteInt32(2, ChapterCursor);
      }
      if (ChapterInfo != null) {
        output.WriteMessage(3, ChapterInfo);
      }
    }
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.EStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (ChapterCursor != 0) {
        // Costs a tag byte plus a varint. A ChapterCursor of 3 costs 1 + 1 = 2 bytes and 300 costs
        // 1 + 2 = 3, while a negative value is sign-extended to a 10-byte varint, 11 bytes in all.
        size += pb::CodedOutputStream.ComputeInt32Size(2, ChapterCursor);
      }
      if (ChapterInfo != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, ChapterInfo);
      }
      return size;
    }

    public bool IsActive {
      // True from EStatusStart (3) through EStatusEnd (15). The load and open-wait states 0 to 2
      // count as inactive.
      get { return Mode >= Types.Mode.EStatusStart; }
    }

    public bool IsMain {
      // True only in the two selection states, 5 and 6.
      get { return Mode == Types.Mode.EStatusChapterSelect || Mode == Types.Mode.EStatusSceneSelect; }
    }

    #region Nested types
    public static class Types {
      public sealed class ChapterInfo : pb::Message {
        public int ChapterMax;
        /// <summary>
        /// Field 2 of ChapterInfo, a repeated field. Parsed entries are appended after any already
        /// present, not replaced.
        /// </summary>
        public scg::List<int> ChapterSceneMax = new scg::List<int>();

        public ChapterInfo() {
        }
        private static readonly ChapterInfo defaultInstance = new ChapterInfo();
        /// <summary>
        /// Constructor
        /// </summary>
        public static ChapterInfo CreateInstance() {
          var result = new ChapterInfo();
          result.Finish();
          return result;
        }

        /// <summary>
        /// Create empty GeneratedMessage
        /// </summary>
        public static ChapterInfo CreateEmpty() {
          return new ChapterInfo();
        }

        /// <summary>
        /// Default instance for initialization or null comparison
        /// </summary>
        public static ChapterInfo DefaultInstance {
          get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }
        #region Parse From Methods
        public static ChapterInfo ParseFrom(byte[] data) {
          var result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static ChapterInfo ParseFrom(global::System.IO.Stream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static ChapterInfo ParseFrom(pb::CodedInputStream input) {
          var result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        #endregion

        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch (tag) {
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
                input.ReadInt32(ref ChapterMax);
                break;
              }
              case 16:
              // Tag 16 is field 2 as a single varint and 18 is field 2 length-delimited.
              // ReadInt32Array receives the tag so it can handle either form.
              case 18: {
                // Recreates the list if it was set to null, because ReadInt32Array appends into
                // it.
                if (ChapterSceneMax == null) {
                  ChapterSceneMax = new scg::List<int>();
                }
                input.ReadInt32Array(tag, ChapterSceneMax);
                break;
              }
            }
          }
        }

        public override void WriteTo(pb::CodedOutputStream output) {
          if (ChapterMax != 0) {
            output.WriteInt32(1, ChapterMax);
          }
          if (ChapterSceneMax != null) {
            output.WriteInt32Array(2, ChapterSceneMax);
          }
        }
        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        private int CalcSerializedSize() {
          int size = 0;
          if (ChapterMax != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(1, ChapterMax);
          }
          if (ChapterSceneMax != null) {
            // Counts a tag plus a varint for each element, so the values 4, 5 and 6 give 3 × 2 = 6
            // bytes. An empty list adds nothing.
            foreach (int element in ChapterSceneMax) {
              size += pb::CodedOutputStream.ComputeInt32Size(2, element);
            }
          }
          return size;
        }

      }
      
      /// <summary>
      /// IsActive compares with &gt;=, so inserting or renumbering values changes which states
      /// count as active.
      /// </summary>
      public enum Mode {
        EStatusNone = 0,
        EStatusWaitLoad = 1,
        EStatusOpenWait = 2,
        EStatusStart = 3,
        EStatusStartWait = 4,
        EStatusChapterSelect = 5,
        EStatusSceneSelect = 6,
        EStatusMonitorEndStart = 7,
        EStatusMonitorEndWait = 8,
        EStatusPlaygoWindowStartA = 9,
        EStatusPlaygoWindowWaitA = 10,
        EStatusPlaygoWindowStartB = 11,
        EStatusPlaygoWindowWaitB = 12,
        EStatusEndStart = 13,
        EStatusEndWait = 14,
        EStatusEnd = 15,
      }
      
    }
    #endregion
    
  }
}

#endregion Designer generated code
