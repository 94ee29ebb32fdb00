/*
 * Models a staged state as a protocol buffer message: a stage enum, an animation message, a cursor
 * index, a repeated list of per-entry records and a result-mode enum. ParseFrom builds an
 * instance, and MergeFrom reads each tagged field, appending every field-4 record to Data through
 * ResultMainData.CreateInstance. ResultMainData is its own message with the same parse, write and
 * size pattern, so each list entry is encoded as a length-delimited sub-message. WriteTo and
 * CalcSerializedSize apply matching skip conditions. IsActive, IsMain, IsTrial and IsHiScore read
 * the two enums.
 */
using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  public sealed class ResultMain : pb::Message , IInputProto , IStateMachineProto {
    private static readonly ResultMain defaultInstance = new ResultMain();
    
    #region Constructors
    public ResultMain() {
    }

    public static ResultMain CreateInstance(){
      ResultMain resultMain = new ResultMain();
      resultMain.Finish();
      return resultMain;
    }

    public static ResultMain CreateEmpty()
    {
      return new ResultMain();
    }

    public static ResultMain DefaultInstance {
      get {
        return defaultInstance;
      }
    }

    public override void Init()
    {
    }

    public override void Finish()
    {
    }

    #endregion Constructors
    
    #region Parsing Methods
    public static ResultMain ParseFrom(byte[] data)
    {
      var resultMain = CreateInstance();
      resultMain.MergeFrom(data);
      return resultMain;
    }

    public static ResultMain ParseFrom(global::System.IO.Stream input)
    {
      var resultMain = CreateInstance();
      resultMain.MergeFrom(input);
      return resultMain;
    }
    
    public static ResultMain ParseFrom(pb::CodedInputStream input)
    {
      var resultMain = CreateInstance();
      resultMain.MergeFrom(input);
      return resultMain;
    }

    #endregion Parsing Methods
    
    #region CoreMethods
    public override void MergeFrom(pb::CodedInputStream input)
    {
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
            input.ReadEnum<ResultMain.Types.Mode>(ref Mode);
            break;
          }
          case 18: {
            input.ReadMessage(FlashAnim);
            break;
          }
          // Tag 24 is field 3 as a varint (3 << 3 | 0). ReadInt32 takes the value as a signed
          // 32-bit number.
          case 24: {
            input.ReadInt32(ref SelectCursor);
            break;
          }
          // Tag 34 is field 4, length-delimited (4 << 3 | 2). The list is recreated if a caller
          // nulled it, and records are then appended rather than replaced. Merging two inputs
          // therefore concatenates their entries; for example, 2 records followed by 3 records
          // gives 5.
          case 34: {
            if (Data == null) {
              Data = new scg::List<ResultMain.Types.ResultMainData>();
            }
            input.ReadMessageArray<ResultMain.Types.ResultMainData>(tag, Data, ResultMain.Types.ResultMainData.CreateInstance);
            break;
          }
          // Tag 40 is field 5 as a varint (5 << 3 | 0).
          case 40: {
            input.ReadEnum<ResultMain.Types.ResultMode>(ref ResultMode);
            break;
          }
        }
      }
    }



    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (Mode != ResultMain.Types.Mode.EStatusNone) {
        output.WriteEnum(1, (int) Mode, Mode);
      }
      if (FlashAnim != null) {
        output.WriteMessage(2, FlashAnim);
      }
      if (SelectCursor != 0) {
        output.WriteInt32(3, SelectCursor);
      }
      // Repeated records are written one per element, each with tag 4 and its own length prefix.
      // An empty list writes nothing because no element is emitted.
      if (Data != null) {
        output.WriteMessageArray(4, Data);
      }
      // EResultModeNowTrial (0) is the default and is omitted, so an absent field 5 reads back as
      // IsTrial.
      if (ResultMode != ResultMain.Types.ResultMode.EResultModeNowTrial) {
        output.WriteEnum(5, (int) ResultMode, ResultMode);
      }
    }
    
    public override int SerializedSize
    {
      get
      {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != ResultMain.Types.Mode.EStatusNone) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (FlashAnim != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, FlashAnim);
      }
      if (SelectCursor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(3, SelectCursor);
      }
      // Sums each element's full encoded size, tag included, matching one message write per
      // element in WriteTo. For example, two records that each encode to 4 bytes add 2 × (1 tag +
      // 1 length + 4) = 12.
      if (Data != null) {
        foreach (ResultMain.Types.ResultMainData element in Data)
          size += pb::CodedOutputStream.ComputeMessageSize(4, element);
      }
      if (ResultMode != ResultMain.Types.ResultMode.EResultModeNowTrial) {
        size += pb::CodedOutputStream.ComputeEnumSize(5, (int) ResultMode);
      }
      return size;
    }
    #endregion
    
    #region Nested Types
    public static class Types {
      public enum TrialType {
        SaveDataTrialTypeGiron = 0,
        SaveDataTrialTypeHanron = 1,
        SaveDataTrialTypeBrain = 2,
        SaveDataTrialTypeAnagram = 3,
        SaveDataTrialTypeImagination = 4,
        SaveDataTrialTypeRiron = 5,
        SaveDataTrialTypeScrum = 6,
        SaveDataTrialTypeClimax = 7,
        SaveDataTrialTypePanic = 8,
        SaveDataTrialTypeMax = 9,
        /// <summary>
        /// A negative value is still written when set, since only SaveDataTrialTypeGiron (0) is
        /// skipped. As a protobuf varint, a negative enum takes ten bytes plus the tag.
        /// </summary>
        SaveDataTrialTypeNone = -1,
      }
      
      public enum Rank {
        ERankTypeExcellent = 0,
        ERankTypeGood = 1,
        ERankTypeBad = 2,
        ERankTypeMax = 3,
      }
      
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusWaitFileLoad = 2,
        EStatusWaitFlashLoad = 3,
        EStatusStart = 4,
        EStatusStartWait = 5,
        EStatusScoreDetailsUpWait = 6,
        EStatusScoreDetailsUp = 7,
        EStatusScoreUpWait = 8,
        EStatusScoreUp = 9,
        EStatusStamp = 10,
        EStatusStampWait = 11,
        EStatusMedalUp = 12,
        EStatusMedalUpAnimeWait = 13,
        EStatusMedalUpSkill = 14,
        EStatusGuideIn = 15,
        EStatusMain = 16,
        EStatusEndStart = 17,
        EStatusEnd = 18,
      }
      
      public enum ResultMode {
        EResultModeNowTrial = 0,
        EResultModeHiScore = 1,
        EResultModeMax = 2,
      }
      
      /// <summary>
      /// One entry of the repeated Data field, with its own tags: GameType on field 1, ReverseRoot
      /// on 2, Rank on 3 and Score on 4, all varints. Each field is skipped on write when it holds
      /// its zero default.
      /// </summary>
      public sealed class ResultMainData : pb::Message {
        private static readonly ResultMainData defaultInstance = new ResultMainData();
        
        #region Constructors
        public ResultMainData() {
        }

        public static ResultMainData CreateInstance(){
          ResultMainData resultMainData = new ResultMainData();
          resultMainData.Finish();
          return resultMainData;
        }

        public static ResultMainData CreateEmpty()
        {
          return new ResultMainData();
        }

        public static ResultMainData DefaultInstance {
          get {
            return defaultInstance;
          }
        }

        public override void Init()
        {
        }

      public override void Finish()
      {
      }

        #endregion Constructors

        #region Parsing Methods
        public static ResultMainData ParseFrom(byte[] data)
        {
          var resultMainData = CreateInstance();
          resultMainData.MergeFrom(data);
          return resultMainData;
        }

        public static ResultMainData ParseFrom(global::System.IO.Stream input)
        {
          var resultMainData = CreateInstance();
          resultMainData.MergeFrom(input);
          return resultMainData;
        }

        public static ResultMainData ParseFrom(pb::CodedInputStream input)
        {
          var resultMainData = CreateInstance();
          resultMainData.MergeFrom(input);
          return resultMainData;
        }

        #endregion Parsing Methods

        #region CoreMethods
        /// <summary>
        /// Same loop as the outer message: tag 0 throws, an end-group tag returns, and unknown tags
        /// are skipped. Tags 8, 16, 24 and 32 map to fields 1 to 4.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input)
        {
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
                input.ReadEnum<ResultMain.Types.TrialType>(ref GameType);
                break;
              }
              case 16: {
                input.ReadBool(ref ReverseRoot);
                break;
              }
              case 24: {
                // this.Rank names the field, not the nested Rank enum type that shares the name.
                input.ReadEnum<ResultMain.Types.Rank>(ref this.Rank);
                break;
              }
              case 32: {
                input.ReadInt32(ref Score);
                break;
              }
            }
          }
        }



        public override void WriteTo(pb::CodedOutputStream output)
        {
          if (GameType != ResultMain.Types.TrialType.SaveDataTrialTypeGiron) {
            output.WriteEnum(1, (int) GameType, GameType);
          }
          if (ReverseRoot != false) {
            output.WriteBool(2, ReverseRoot);
          }
          if (Rank != ResultMain.Types.Rank.ERankTypeExcellent) {
            output.WriteEnum(3, (int) Rank, Rank);
          }
          if (Score != 0) {
            output.WriteInt32(4, Score);
          }
        }
        
        public override int SerializedSize
        {
          get
          {
            return CalcSerializedSize();
          }
        }

        /// <summary>
        /// For an entry with GameType Brain (2), Rank Good (1) and Score 300, the size is 2 + 2 + 3
        /// = 7. Each set enum takes two bytes, and 300 takes one tag byte plus a two-byte varint;
        /// ReverseRoot false adds nothing.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (GameType != ResultMain.Types.TrialType.SaveDataTrialTypeGiron) {
            size += pb::CodedOutputStream.ComputeEnumSize(1, (int) GameType);
          }
          if (ReverseRoot != false) {
            size += pb::CodedOutputStream.ComputeBoolSize(2, ReverseRoot);
          }
          if (Rank != ResultMain.Types.Rank.ERankTypeExcellent) {
            size += pb::CodedOutputStream.ComputeEnumSize(3, (int) Rank);
          }
          // Score is a signed 32-bit field, so a negative score is encoded as a ten-byte varint
          // plus the tag.
          if (Score != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(4, Score);
          }
          return size;
        }
        #endregion

        public ResultMain.Types.TrialType GameType;

        public bool ReverseRoot;

        public ResultMain.Types.Rank Rank;

        public int Score;
      }
    }
    #endregion
    
    public ResultMain.Types.Mode Mode;

    public global::Msg.FlashAnim FlashAnim = new FlashAnim();

    /// <summary>
    /// Starts as an empty list. MergeFrom appends to it and rebuilds it only if it has been set to
    /// null.
    /// </summary>
    public scg::List<ResultMain.Types.ResultMainData> Data = new scg::List<ResultMain.Types.ResultMainData>();

    public int SelectCursor;

    public ResultMain.Types.ResultMode ResultMode;
    /// <summary>
    /// Any stage from EStatusInitialize (1) to EStatusEnd (18) is active; only EStatusNone is not.
    /// </summary>
    public bool IsActive{
    get{
      return (Mode >= ResultMain.Types.Mode.EStatusInitialize);
    }
  }
    
      public bool IsMain{
    get{
      return (Mode == ResultMain.Types.Mode.EStatusMain);
    }
  }
    
      /// <summary>
      /// IsTrial and IsHiScore never hold together, and EResultModeMax (2) makes both false.
      /// </summary>
      public bool IsTrial{
    get{
      return (this.ResultMode == ResultMain.Types.ResultMode.EResultModeNowTrial);
    }
  }
    
      public bool IsHiScore{
    get{
      return (this.ResultMode == ResultMain.Types.ResultMode.EResultModeHiScore);
    }
  }
  }
  
}
