/*
 * Encodes a state integer and a list of draw entries in protocol buffer form; each entry is a
 * nested TheoryArmingChainEp6DrawInfo message. The outer MergeFrom reads State from field 1 and
 * appends every field-2 entry to Draw, building each element through the entry type's
 * CreateInstance. Each entry's MergeFrom then reads its number, two strings, three numeric lists
 * and a list of DrsMatrix4 messages. WriteTo and CalcSerializedSize go through the same fields in
 * the same order, skipping zero integers and null lists. Lists are added to on read rather than
 * replaced, so merging twice into one object keeps the entries from both reads.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
#region Messages
namespace Msg {
  
  public sealed class TheoryArmingChainEp6Info : pb::Message {
    public int State;
    /// <summary>
    /// Starts as an empty list. Input with no field-2 entries leaves it empty, and it then adds 0
    /// bytes to the size.
    /// </summary>
    public scg::List<TheoryArmingChainEp6Info.Types.TheoryArmingChainEp6DrawInfo> Draw = new scg::List<TheoryArmingChainEp6Info.Types.TheoryArmingChainEp6DrawInfo>();

    public TheoryArmingChainEp6Info() { }
    private static readonly TheoryArmingChainEp6Info defaultInstance = new TheoryArmingChainEp6Info();
    
    public static TheoryArmingChainEp6Info DefaultInstance {
      get {
        return defaultInstance;
      }
    }
    
    public static TheoryArmingChainEp6Info CreateInstance() {
      TheoryArmingChainEp6Info message = new TheoryArmingChainEp6Info();
      message.Finish();
      return message;
    }

    public static TheoryArmingChainEp6Info CreateEmpty() {
      return new TheoryArmingChainEp6Info();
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
          case 8:
            input.ReadInt32(ref State);
            break;
          case 18:
            // Puts a list back if a caller set Draw to null, so the read has somewhere to append
            // entries.
            if (Draw == null) {
              Draw = new scg::List<TheoryArmingChainEp6Info.Types.TheoryArmingChainEp6DrawInfo>();
            }
            // Tag 18 is field 2, length-delimited. Each entry read here is appended to Draw in
            // input order.
            input.ReadMessageArray<TheoryArmingChainEp6Info.Types.TheoryArmingChainEp6DrawInfo>(tag, Draw, TheoryArmingChainEp6Info.Types.TheoryArmingChainEp6DrawInfo.CreateInstance);
            break;
        }
      }
    }
    
    public override void WriteTo(pb::CodedOutputStream output) {
      if (State != 0) {
        output.WriteInt32(1, State);
      }
      if (Draw != null) {
        output.WriteMessageArray(2, Draw);
      }
    }
    
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }
    
    private int CalcSerializedSize() {
      int soFar = 0;
      if (State != 0) {
        soFar += pb::CodedOutputStream.ComputeInt32Size(1, State);
      }
      if (Draw != null) {
        // Each entry counts its tag, length varint and body. Two entries of 10 and 4 bytes give
        // (1+1+10) + (1+1+4) = 18.
        foreach (TheoryArmingChainEp6Info.Types.TheoryArmingChainEp6DrawInfo element in Draw) {
        soFar += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
      }
      return soFar;
    }

    public static TheoryArmingChainEp6Info ParseFrom(byte[] data) {
      TheoryArmingChainEp6Info message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static TheoryArmingChainEp6Info ParseFrom(global::System.IO.Stream input) {
      TheoryArmingChainEp6Info message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static TheoryArmingChainEp6Info ParseFrom(pb::CodedInputStream input) {
      TheoryArmingChainEp6Info message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public override void Init() {
    }

    public override void Finish() {
    }
    
    #region Nested types
    public static class Types {
      /// <summary>
      /// One draw entry: the number No, two path strings, and the Pos, Uv, Color and Matrix lists,
      /// read and written as fields 1 through 7.
      /// </summary>
      public sealed class TheoryArmingChainEp6DrawInfo : pb::Message {
        public int No;
        public string SrdPath = "";
        public string FilePath = "";
        public scg::List<float> Pos = new scg::List<float>();
        public scg::List<float> Uv = new scg::List<float>();
        public scg::List<int> Color = new scg::List<int>();
        public scg::List<global::Msg.DrsMatrix4> Matrix = new scg::List<global::Msg.DrsMatrix4>();

        public TheoryArmingChainEp6DrawInfo() { }
        private static readonly TheoryArmingChainEp6DrawInfo defaultInstance = new TheoryArmingChainEp6DrawInfo();
        
        public static TheoryArmingChainEp6DrawInfo DefaultInstance {
          get {
            return defaultInstance;
          }
        }
        
        /// <summary>
        /// Passed to ReadMessageArray at the outer tag 18 as the factory that makes each new Draw
        /// element.
        /// </summary>
        public static TheoryArmingChainEp6DrawInfo CreateInstance() {
          TheoryArmingChainEp6DrawInfo message = new TheoryArmingChainEp6DrawInfo();
          message.Finish();
          return message;
        }

        public static TheoryArmingChainEp6DrawInfo CreateEmpty() {
          return new TheoryArmingChainEp6DrawInfo();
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
              case 8:
                input.ReadInt32(ref No);
                break;
              case 18:
                // If field 2 appears again, the later string replaces the earlier one.
                input.ReadString(ref SrdPath);
                break;
              case 26:
                input.ReadString(ref FilePath);
                break;
              // Field 4 can arrive packed (tag 34, wire type 2, many floats in one
              // length-delimited run) or unpacked (tag 37, wire type 5, one fixed32 float per
              // tag). Both tags share this branch, and ReadFloatArray is given the tag so it can
              // tell the two forms apart.
              case 34:
              case 37:
                if (Pos == null) {
                  Pos = new scg::List<float>();
                }
                input.ReadFloatArray(tag, Pos);
                break;
              // Field 5 has the same two forms: tag 42 is packed and tag 45 is a single fixed32
              // float.
              case 42:
              case 45:
                if (Uv == null) {
                  Uv = new scg::List<float>();
                }
                input.ReadFloatArray(tag, Uv);
                break;
              // Color is int32 field 6, so the unpacked form is varint tag 48 and the packed form
              // is tag 50.
              case 48:
              case 50:
                if (Color == null) {
                  Color = new scg::List<int>();
                }
                input.ReadInt32Array(tag, Color);
                break;
              // Tag 58 is field 7, length-delimited; each one adds a DrsMatrix4 built with its
              // CreateInstance.
              case 58:
                if (Matrix == null) {
                  Matrix = new scg::List<global::Msg.DrsMatrix4>();
                }
                input.ReadMessageArray<global::Msg.DrsMatrix4>(tag, Matrix, global::Msg.DrsMatrix4.CreateInstance);
                break;
            }
          }
        }
        
        public override void WriteTo(pb::CodedOutputStream output) {
          if (No != 0) {
            output.WriteInt32(1, No);
          }
          if (SrdPath != "") {
            output.WriteString(2, SrdPath);
          }
          if (FilePath != "") {
            output.WriteString(3, FilePath);
          }
          // Only null lists are left out here; an empty list passes this check and is still handed
          // to WriteFloatArray.
          if (Pos != null) {
            output.WriteFloatArray(4, Pos);
          }
          if (Uv != null) {
            output.WriteFloatArray(5, Uv);
          }
          if (Color != null) {
            output.WriteInt32Array(6, Color);
          }
          if (Matrix != null) {
            output.WriteMessageArray(7, Matrix);
          }
        }
        
        public override int SerializedSize {
          get {
            return CalcSerializedSize();
          }
        }
        
        private int CalcSerializedSize() {
          int soFar = 0;
          if (No != 0) {
            soFar += pb::CodedOutputStream.ComputeInt32Size(1, No);
          }
          // A string's size is its tag, its length varint and its UTF-8 bytes, so SrdPath "ab"
          // adds 1 + 1 + 2 = 4.
          if (SrdPath != "") {
            soFar += pb::CodedOutputStream.ComputeStringSize(2, SrdPath);
          }
          if (FilePath != "") {
            soFar += pb::CodedOutputStream.ComputeStringSize(3, FilePath);
          }
          // Each float is counted as its own tagged fixed32 field, 1 tag byte plus 4 value bytes,
          // so three positions add 15.
          if (Pos != null) {
            foreach (float element in Pos) {
            soFar += pb::CodedOutputStream.ComputeFloatSize(4, element);
            }
          }
          if (Uv != null) {
            foreach (float element in Uv) {
            soFar += pb::CodedOutputStream.ComputeFloatSize(5, element);
            }
          }
          if (Color != null) {
            // Each element is counted with its own tag byte, so Color values 1 and 300 add (1+1) +
            // (1+2) = 5.
            foreach (int element in Color) {
            soFar += pb::CodedOutputStream.ComputeInt32Size(6, element);
            }
          }
          if (Matrix != null) {
            foreach (Msg.DrsMatrix4 element in Matrix) {
            soFar += pb::CodedOutputStream.ComputeMessageSize(7, element);
            }
          }
          return soFar;
        }

        public static TheoryArmingChainEp6DrawInfo ParseFrom(byte[] data) {
          TheoryArmingChainEp6DrawInfo message = CreateInstance();
          message.MergeFrom(data);
          return message;
        }
        public static TheoryArmingChainEp6DrawInfo ParseFrom(global::System.IO.Stream input) {
          TheoryArmingChainEp6DrawInfo message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        public static TheoryArmingChainEp6DrawInfo ParseFrom(pb::CodedInputStream input) {
          TheoryArmingChainEp6DrawInfo message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }

        public override void Init() {
        }

        public override void Finish() {
        }
      }
      
    }
    #endregion
    
  }
  #endregion
  
}

#endregion Designer generated code
