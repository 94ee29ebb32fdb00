/*
 * Records one Mode value, a step through a series of logo, legal and loading states, as a
 * one-field protocol buffer message. MergeFrom reads tag 8, field 1 as a varint, into Mode and
 * skips unknown fields. WriteTo and CalcSerializedSize omit Mode while it is SpikeLogoPreload, the
 * zero value. It implements IStateMachineProto but not IInputProto.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {

  public sealed class Logo : pb::Message, IStateMachineProto {
    public Logo.Types.Mode Mode;

    public Logo() {
    }
    private static readonly Logo defaultInstance = new Logo();
    /// <summary>
    /// Constructor
    /// </summary>
    public static Logo CreateInstance() {
      var result = new Logo();
      result.Finish();
      return result;
    }

    /// <summary>
    /// Create empty GeneratedMessage
    /// </summary>
    public static Logo CreateEmpty() {
      return new Logo();
    }

    /// <summary>
    /// Default instance for initialization or null comparison
    /// </summary>
    public static Logo DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }
    #region Parse From Methods
    public static Logo ParseFrom(byte[] data) {
      var result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }
    public static Logo ParseFrom(global::System.IO.Stream input) {
      var result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }
    public static Logo ParseFrom(pb::CodedInputStream input) {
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
            input.ReadEnum(ref Mode);
            break;
          }
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      // Every other value, up to Done (13), fits in a one-byte varint, so the message is either 0
      // or 2 bytes long.
      if (Mode != Types.Mode.SpikeLogoPreload) {
        output.WriteEnum(1, (int) Mode, (object) Mode);
      }
    }
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != Types.Mode.SpikeLogoPreload) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      return size;
    }

    public bool IsActive {
      // Every state except SpikeLogoPreload counts as active, including Done (13). Only the zero
      // default is inactive.
      get { return Mode >= Types.Mode.SpikeLogoPlay; }
    }

    #region Nested types
    public static class Types {
      /// <summary>
      /// IsActive compares with &gt;=, so the order of these values is part of the behavior.
      /// </summary>
      public enum Mode {
        SpikeLogoPreload = 0,
        SpikeLogoPlay = 1,
        SpikeLogoEnd = 2,
        StartupLoad = 3,
        LegalLoading = 4,
        LegalReady = 5,
        LegalFadein = 6,
        LegalWait = 7,
        LegalFadeout = 8,
        GroReady = 9,
        GroFadein = 10,
        GroWait = 11,
        GroFadeout = 12,
        Done = 13,
      }
      
    }
    #endregion
    
  }
}

#endregion Designer generated code
