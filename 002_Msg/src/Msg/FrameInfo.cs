/*
 * Carries a frame marker (a Type value, a frame number and a name) as a protocol-buffer message,
 * read and written by tag in the same way as the master-data classes. When processed, it passes
 * the marker's Type and Name to GameManager.Instance.FrameInfo.
 */
using System;
using System.IO;
using Google.ProtocolBuffers;

namespace Msg {
    public sealed class FrameInfo : Google.ProtocolBuffers.Message, IMessageProcessor {
      private static readonly Msg.FrameInfo defaultInstance = new Msg.FrameInfo();
      
      /// <summary>
      /// Unknown (0) is the default and is never written, so an absent field parses back as
      /// Unknown.
      /// </summary>
      public Msg.FrameInfo.Types.Type Type = Msg.FrameInfo.Types.Type.Unknown;
      public int FrameNo = 0;
      public string Name = "";
      public FrameInfo() {}
      public static Msg.FrameInfo CreateInstance() {
        Msg.FrameInfo obj = new Msg.FrameInfo();
        obj.Finish();
        return obj;
      }
      public static Msg.FrameInfo CreateEmpty() {
        return new Msg.FrameInfo();
      }

      public static Msg.FrameInfo DefaultInstance {
        get { return defaultInstance; }
      }

      public override void Init() {
      }

      public override void Finish() {
      }
      
      public static Msg.FrameInfo ParseFrom(byte[] data) {
        Msg.FrameInfo obj = CreateInstance();
        obj.MergeFrom(data);
        return obj;
      }
      public static Msg.FrameInfo ParseFrom(Stream input) {
        Msg.FrameInfo obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      public static Msg.FrameInfo ParseFrom(CodedInputStream input) {
        Msg.FrameInfo obj = CreateInstance();
        obj.MergeFrom(input);
        return obj;
      }
      
      /// <summary>
      /// Name is field 1 (tag 10), Type is field 2 as a varint (tag 16), and FrameNo is field 3
      /// (tag 24). Wire order differs from declaration order.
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
            case 16: {
              input.ReadEnum(ref Type);
              break;
            }
            case 24: {
              input.ReadInt32(ref FrameNo);
              break;
            }
          }
        }
      }
      
      /// <summary>
      /// Skips Name when it is empty, Type when it is Unknown and FrameNo when it is 0, so
      /// CalcSerializedSize must apply the same three checks.
      /// </summary>
      public override void WriteTo(CodedOutputStream output) {
        if (Name != "") {
          output.WriteString(1, Name);
        }
        if (Type != Msg.FrameInfo.Types.Type.Unknown) {
          output.WriteEnum(2, (int) Type, Type);
        }
        if (FrameNo != 0) {
          output.WriteInt32(3, FrameNo);
        }
      }
      public override int SerializedSize {
        get { return CalcSerializedSize(); }
      }
      private int CalcSerializedSize() {
        int size = 0;
        if (Name != "") {
          size += CodedOutputStream.ComputeStringSize(1, Name);
        }
        if (Type != Msg.FrameInfo.Types.Type.Unknown) {
          size += CodedOutputStream.ComputeEnumSize(2, (int) Type);
        }
        if (FrameNo != 0) {
          size += CodedOutputStream.ComputeInt32Size(3, FrameNo);
        }
        return size;
      }

      /// <summary>
      /// Passes only Type and Name on; FrameNo is parsed but not forwarded by this method.
      /// </summary>
      public void Process()
      {
          GameManager.Instance.FrameInfo(Type, Name);
      }

      public static class Types {
        /// <summary>
        /// FrameStart and FrameEnd are the only values that WriteTo emits. Unknown is the zero
        /// default and is left out.
        /// </summary>
        public enum Type {
          Unknown = 0,
          FrameStart = 1,
          FrameEnd = 2,
        }

      }
    }
}
