/*
 * Defines a protocol buffer message that carries a list of file access records and hands the whole
 * list to PkgResourceManager in Process. Each record pairs a path with an open or close mode.
 * ParseFrom creates an instance and merges the input into it. MergeFrom reads tags until the input
 * ends and appends one entry per length-delimited field 1 record. WriteTo encodes the list, and
 * SerializedSize recomputes the byte count on every get. Fields that hold their default value are
 * left out of the output, so a reader sees them as defaults.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  #region Messages
  public sealed class FileAccessList : pb::Message, IMessageProcessor {
    /// <summary>
    /// Repeated field 1. MergeFrom appends to this list rather than replacing it, so merging two
    /// inputs into one instance concatenates their entries.
    /// </summary>
    public scg::List<FileAccessList.Types.FileAccessInfo> FileAccesses = new scg::List<FileAccessList.Types.FileAccessInfo>();
    /// <summary>
    /// Shared by every caller of DefaultInstance. Its fields are public, so a change made through
    /// one reference is seen by all of them.
    /// </summary>
    private static readonly FileAccessList defaultInstance = new FileAccessList();
    public static class Types {
      public enum FileAccessMode {
        /// <summary>
        /// Zero is the wire default. A Close entry is written with no mode field at all, and a
        /// reader that finds no mode field leaves the mode at Close.
        /// </summary>
        FileAccessClose = 0,
        FileAccessOpen = 1,
      }
  
      #region Nested types
      public sealed class FileAccessInfo : pb::Message {
        public FileAccessList.Types.FileAccessMode FileAccessMode;
        public string FilePath = "";
        private static readonly FileAccessInfo defaultInstance = new FileAccessInfo();
  
        public FileAccessInfo() { }
        public static FileAccessInfo CreateInstance() {
          FileAccessInfo result = new FileAccessInfo();
          result.Finish();
          return result;
        }
        public static FileAccessInfo CreateEmpty() {
          return new FileAccessInfo();
        }
        public static FileAccessInfo DefaultInstance {
          get { return defaultInstance; }
        }
  
        public override void Init() {
        }
        public override void Finish() {
        }

        public static FileAccessInfo ParseFrom(byte[] data) {
          FileAccessInfo result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }
        public static FileAccessInfo ParseFrom(global::System.IO.Stream input) {
          FileAccessInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }
        public static FileAccessInfo ParseFrom(pb::CodedInputStream input) {
          FileAccessInfo result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        /// <summary>
        /// Tag 8 is field 1 as a varint (1 &lt;&lt; 3 | 0), and tag 18 is field 2 length-delimited
        /// (2 &lt;&lt; 3 | 2). Fields may arrive in any order, and a later occurrence of the same
        /// field overwrites the earlier value.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            switch (tag) {
              // A tag of zero cannot be valid, because field numbers start at 1.
              case 0:
                throw pb::InvalidProtocolBufferException.InvalidTag();
              default:
                // An end-group tag means this message sits inside a group, so control returns to
                // the caller. Any other unrecognized field is skipped and the read goes on.
                if (pb::WireFormat.IsEndGroupTag(tag)) {
                  return;
                }
                input.SkipField();
                break;
              case 8:
                input.ReadEnum<FileAccessList.Types.FileAccessMode>(ref this.FileAccessMode);
                break;
              case 18:
                input.ReadString(ref FilePath);
                break;
            }
          }
        }

        public override void WriteTo(pb::CodedOutputStream output) {
          if ((int)this.FileAccessMode != 0) {
            output.WriteEnum(1, (int)this.FileAccessMode, this.FileAccessMode);
          }
          if (FilePath != "") {
            output.WriteString(2, FilePath);
          }
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }

        /// <summary>
        /// Example: mode Open and path "a.txt" give 2 bytes for the enum (1 tag byte + 1 varint
        /// byte) and 7 for the string (1 tag + 1 length + 5 bytes), so 9 in total. As an element of
        /// FileAccesses, that entry then takes 1 + 1 + 9 = 11 bytes.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if ((int)this.FileAccessMode != 0) {
            size += pb::CodedOutputStream.ComputeEnumSize(1, (int)this.FileAccessMode);
          }
          if (FilePath != "") {
            size += pb::CodedOutputStream.ComputeStringSize(2, FilePath);
          }
          return size;
        }
      }
      #endregion
      
    }
    public FileAccessList() { }
    /// <summary>
    /// Finish is empty, so CreateInstance and CreateEmpty return the same state. The ParseFrom
    /// overloads go through CreateInstance.
    /// </summary>
    public static FileAccessList CreateInstance() {
      FileAccessList result = new FileAccessList();
      result.Finish();
      return result;
    }
    public static FileAccessList CreateEmpty() {
      return new FileAccessList();
    }
    public static FileAccessList DefaultInstance {
      get { return defaultInstance; }
    }
    /// <summary>
    /// Passes the whole list in one call to the PkgResourceManager singleton, not one entry at a
    /// time.
    /// </summary>
    public void Process() {
      SerializedMonoSingleton<PkgResourceManager>.Instance.ResvMessage(this);
    }

    public override void Init() {
    }
    public override void Finish() {
    }

    public static FileAccessList ParseFrom(byte[] data) {
      FileAccessList result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static FileAccessList ParseFrom(global::System.IO.Stream input) {
      FileAccessList result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static FileAccessList ParseFrom(pb::CodedInputStream input) {
      FileAccessList result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw pb::InvalidProtocolBufferException.InvalidTag();
          default:
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          case 10:
            // FileAccesses is public and may have been set to null, so the list is recreated
            // before entries are appended.
            if (FileAccesses == null) {
              FileAccesses = new scg::List<FileAccessList.Types.FileAccessInfo>();
            }
            input.ReadMessageArray<FileAccessList.Types.FileAccessInfo>(tag, FileAccesses, FileAccessList.Types.FileAccessInfo.CreateInstance);
            break;
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (FileAccesses != null) {
        output.WriteMessageArray<FileAccessList.Types.FileAccessInfo>(1, FileAccesses);
      }
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Each element adds its own tag and length prefix through ComputeMessageSize. A null or empty
    /// list contributes 0.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (FileAccesses != null) {
        foreach (FileAccessList.Types.FileAccessInfo element in FileAccesses) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
      }
      return size;
    }
  }
  #endregion
  
}

#endregion Designer generated code
