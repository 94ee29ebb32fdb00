/*
 * Pairs an input timing result with a site type, both enums, and converts the pair to and from the
 * protocol buffer wire format as fields 1 and 2. ParseFrom creates an instance through
 * CreateInstance and fills it with MergeFrom. WriteTo and CalcSerializedSize drop each field when
 * it is at its zero value, EInputTimingTypeDisable or ESiteTypeNone. IsBarrage derives its answer
 * from SiteType alone.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
namespace Msg {
  #region Messages
    [global::System.Runtime.CompilerServices.CompilerGenerated]
    [global::System.CodeDom.Compiler.GeneratedCode("protoc", "")]
  public sealed class TheoryMusicWordData : pb::Message {
    /// <summary>
    /// Field 1 (tag 8); the zero value EInputTimingTypeDisable is never written.
    /// </summary>
    public TheoryMusicWordData.Types.InputTimingType InputTimingType;
    /// <summary>
    /// Field 2 (tag 16); the zero value ESiteTypeNone is never written.
    /// </summary>
    public TheoryMusicWordData.Types.SiteType SiteType;

    public TheoryMusicWordData() {
    }

    public static TheoryMusicWordData CreateInstance() {
      TheoryMusicWordData result = new TheoryMusicWordData();
      result.Finish();
      return result;
    }

    public static TheoryMusicWordData CreateEmpty() {
      return new TheoryMusicWordData();
    }

    public static TheoryMusicWordData DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static TheoryMusicWordData ParseFrom(byte[] data) {
      TheoryMusicWordData result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static TheoryMusicWordData ParseFrom(global::System.IO.Stream input) {
      TheoryMusicWordData result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static TheoryMusicWordData ParseFrom(pb::CodedInputStream input) {
      TheoryMusicWordData result = CreateInstance();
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
          case 8:
            input.ReadEnum<TheoryMusicWordData.Types.InputTimingType>(ref InputTimingType);
            break;
          case 16:
            input.ReadEnum<TheoryMusicWordData.Types.SiteType>(ref SiteType);
            break;
        }
      }
    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (InputTimingType != TheoryMusicWordData.Types.InputTimingType.EInputTimingTypeDisable) {
        output.WriteEnum(1, (int) InputTimingType, InputTimingType);
      }
      if (SiteType != TheoryMusicWordData.Types.SiteType.ESiteTypeNone) {
        output.WriteEnum(2, (int) SiteType, SiteType);
      }
    }
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Mirrors the conditions in WriteTo: with InputTimingType = EInputTimingTypeHit (3) and
    /// SiteType = ESiteTypeNone the result is 2 bytes, one tag byte and one value byte, since
    /// SiteType adds nothing.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (InputTimingType != TheoryMusicWordData.Types.InputTimingType.EInputTimingTypeDisable) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) InputTimingType);
      }
      if (SiteType != TheoryMusicWordData.Types.SiteType.ESiteTypeNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(2, (int) SiteType);
      }
      return size;
    }

    /// <summary>
    /// Looks only at SiteType, so an entry whose InputTimingType is EInputTimingTypeEnableBarrage
    /// but whose SiteType is not ESiteTypeBarrage returns false.
    /// </summary>
    public bool IsBarrage => SiteType == Types.SiteType.ESiteTypeBarrage;

    private static readonly TheoryMusicWordData defaultInstance = new TheoryMusicWordData();

    #region Nested types
    public static class Types {
      public enum InputTimingType {
        EInputTimingTypeDisable = 0,
        EInputTimingTypeEnableBarrage = 1,
        EInputTimingTypeMiss = 2,
        EInputTimingTypeHit = 3,
        EInputTimingTypeCritical = 4,
        EInputTimingTypeLpMiss = 5,
        EInputTimingTypeLpHit = 6,
        EInputTimingTypeLpCritical = 7,
        EInputTimingTypeMax = 8,
      }

      public enum SiteType {
        ESiteTypeNone = 0,
        ESiteTypeNormal = 1,
        ESiteTypeLongPress = 2,
        ESiteTypeBarrage = 3,
        ESiteTypeMax = 4,
      }
    }
    
    #endregion
  }
  #endregion
  
}

#endregion Designer generated code
