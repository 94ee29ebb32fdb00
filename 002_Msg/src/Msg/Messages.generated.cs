/*
 * Defines protocol-buffer message classes that hold the serializable state of three screens and a
 * save record. Parsing goes through ParseFrom, which creates a fresh instance and merges input
 * into it; MergeFrom reads tags in a loop, routes each known tag to one field and skips unknown
 * ones. WriteTo emits only scalars that differ from zero or false, plus lists and submessages that
 * are not null. CalcSerializedSize applies the same per-field tests, so SerializedSize is kept in
 * step with WriteTo. SaveData wraps one nested SaveLoadWork record, and each screen message
 * derives IsActive and IsMain from its Mode value.
 */
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Google.ProtocolBuffers;
using pb = global::Google.ProtocolBuffers;

namespace Msg {
  /// <summary>
  /// Screen state message with a mode, a cursor, a list of names, one nested animation message and
  /// a list of flags; it also answers whether the screen is running or on its main state.
  /// </summary>
  public sealed class ExtraTop : pb::Message, IInputProto, IStateMachineProto {
    /// <summary>
    /// Shared instance returned by DefaultInstance. Its fields are public and mutable, so anything
    /// written into it is seen by every caller of DefaultInstance.
    /// </summary>
    private static readonly ExtraTop defaultInstance = new ExtraTop();
    public static class Types {
      public enum Mode {
        EStatusNone = 0,
        EStatusInitialize = 1,
        EStatusLoadWait = 2,
        EStatusSeLoadWait = 3,
        EStatusStart = 4,
        EStatusStartWait = 5,
        EStatusStartSelect = 6,
        EStatusStartSelectWait = 7,
        EStatusMain = 8,
        EStatusSaveStartWinmdow = 9,
        EStatusSaveWaitWinmdow = 10,
        EStatusSave = 11,
        EStatusEndOkStart = 12,
        EStatusEndOkCansel = 13,
        EStatusEndCanselStart = 14,
        EStatusEnd = 15,
        EStatusMax = 16,
      }
    }

    /// <summary>
    /// Zero is EStatusNone. Because WriteTo skips a zero Mode, a message that was never started
    /// round-trips with no mode field at all, and parsing leaves this initializer in place.
    /// </summary>
    public ExtraTop.Types.Mode Mode = 0;
    public int SelectCursor = default;

    /// <summary>
    /// Filled by MergeFrom with one UnicodeString per occurrence of wire tag 18, in the order they
    /// appear in the input.
    /// </summary>
    public List<Msg.UnicodeString> Names = new List<Msg.UnicodeString>();

    /// <summary>
    /// Created up front so MergeFrom can merge straight into it. Since it is non-null by default,
    /// WriteTo writes field 3 even when nothing in it was set.
    /// </summary>
    public Msg.FlashAnim FlashAnim = new Msg.FlashAnim();

    /// <summary>
    /// Accepts both encodings of field 5 on input, so data written either way parses into the same
    /// list.
    /// </summary>
    public List<bool> NewFlag = new List<bool>();

    /// <summary>
    /// Runs Finish on the new object, while CreateEmpty does not; with Init and Finish both empty
    /// here, the two currently yield equal objects.
    /// </summary>
    public static ExtraTop CreateInstance() {
      var message = new ExtraTop();
      message.Finish();
      return message;
    }

    public static ExtraTop CreateEmpty() {
      return new ExtraTop();
    }

    public static ExtraTop DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    /// <summary>
    /// Each overload starts from a new instance, so the result holds only what the input supplies
    /// plus the field initializers.
    /// </summary>
    public static ExtraTop ParseFrom(byte[] data) {
      var message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static ExtraTop ParseFrom(System.IO.Stream input) {
      var message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static ExtraTop ParseFrom(pb::CodedInputStream input) {
      var message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    /// <summary>
    /// Merges into the current object rather than resetting it. Scalars read from input overwrite
    /// their fields, repeated fields are read into the existing lists, and submessages are merged
    /// into the existing objects, so calling this twice accumulates list entries.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      // ReadTag returning false ends the loop at the end of input, which is the normal way out.
      while (input.ReadTag(ref tag)) {
        // A zero tag cannot encode a real field (field numbers start at 1), so it is treated as
        // corrupt input instead of being skipped.
        if (tag == 0) {
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }

        // Stops at an end-group marker, so a message embedded as a group hands control back to the
        // reader of the outer message.
        if (pb::WireFormat.IsEndGroupTag(tag)) {
          return;
        }

        // Each case is a full wire tag, (field number << 3) | wire type. For example, 18 = (2 <<
        // 3) | 2 is field 2 sent length-delimited, and 8 = (1 << 3) | 0 is field 1 as a varint.
        switch (tag) {
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }

          // The list is re-created if a caller set it to null, and CreateInstance builds each
          // element before it is read from the stream.
          case 18: {
            if (this.Names == null) {
              this.Names = new List<Msg.UnicodeString>();
            }

            input.ReadMessageArray(tag, (IList<Msg.UnicodeString>) this.Names, Msg.UnicodeString.CreateInstance);
            break;
          }

          case 26: {
            input.ReadMessage(this.FlashAnim);
            break;
          }

          case 32: {
            input.ReadInt32(ref SelectCursor);
            break;
          }

          // 40 = (5 << 3) | 0 is one unpacked varint bool per tag, and 42 = (5 << 3) | 2 is the
          // packed form carrying many bools behind a single length. Both are read into the same
          // list.
          case 40: {
            if (this.NewFlag == null) {
              this.NewFlag = new List<bool>();
            }

            input.ReadBoolArray(tag, (ICollection<bool>) this.NewFlag);
            break;
          }

          case 42: {
            if (this.NewFlag == null) {
              this.NewFlag = new List<bool>();
            }

            input.ReadBoolArray(tag, (ICollection<bool>) this.NewFlag);
            break;
          }

          // Skipping unknown tags lets data carrying extra fields still parse; those fields are
          // dropped and are not written back by WriteTo.
          default: {
            input.SkipField();
            break;
          }
        }
      }

    }

    /// <summary>
    /// Fields are written in ascending field-number order. The tests here must match
    /// CalcSerializedSize exactly, or SerializedSize will disagree with the bytes produced.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      // Default values are left out, for example Mode 0 or SelectCursor 0, and the reader falls
      // back to the field initializers for anything missing.
      if (Mode != 0) {
        output.WriteEnum(1, (int) Mode, Mode);
      }

      if (this.Names != null) {
        output.WriteMessageArray(2, this.Names);
      }

      // Only a null FlashAnim is skipped; an empty but non-null one is still written as field 3.
      if (this.FlashAnim != null) {
        output.WriteMessage(3, this.FlashAnim);
      }

      if (SelectCursor != 0) {
        output.WriteInt32(4, SelectCursor);
      }

      if (this.NewFlag != null) {
        output.WriteBoolArray(5, this.NewFlag);
      }

    }

    /// <summary>
    /// Recomputes the full size on each read, walking every list, with no cached result.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    /// <summary>
    /// Adds the encoded size of each field that WriteTo would emit, using the same conditions in
    /// the same order.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }

      if (this.Names != null) {
        foreach (Msg.UnicodeString element in this.Names) {
          size += pb::CodedOutputStream.ComputeMessageSize(2, element);
        }
      }

      if (this.FlashAnim != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, this.FlashAnim);
      }

      if (SelectCursor != 0) {
        size += pb::CodedOutputStream.ComputeInt32Size(4, SelectCursor);
      }

      // Each bool is counted as its own tagged entry: one byte of tag 40 plus one byte of value.
      // Three flags therefore add 3 × 2 = 6 bytes, and an empty list adds nothing.
      if (this.NewFlag != null) {
        foreach (bool element in this.NewFlag) {
          size += pb::CodedOutputStream.ComputeBoolSize(5, element);
        }

      }

      return size;
    }

    // 起動しているか (処理を行うかどうかを判定するのに使う)
    public bool IsActive {
      get {
        // Counts every mode from EStatusInitialize upward, so everything except EStatusNone is
        // active, including EStatusEnd and EStatusMax.
        return Mode >= ExtraTop.Types.Mode.EStatusInitialize;
      }
    }

    // メイン画面か
    public bool IsMain {
      get {
        // True only for EStatusMain; the save-window and end states that follow it in the enum are
        // not counted.
        return Mode == ExtraTop.Types.Mode.EStatusMain;
      }
    }
  }

  /// <summary>
  /// Save record wrapper whose only content is one SaveLoadWork, carried as field 1.
  /// </summary>
  public sealed class SaveData : pb::Message {
    private static readonly SaveData defaultInstance = new SaveData();
    public SaveData.Types.SaveLoadWork Work = new SaveData.Types.SaveLoadWork();

    public static SaveData CreateInstance() {
      var message = new SaveData();
      message.Finish();
      return message;
    }

    public static SaveData CreateEmpty() {
      return new SaveData();
    }

    public static SaveData DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static SaveData ParseFrom(byte[] data) {
      var message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static SaveData ParseFrom(System.IO.Stream input) {
      var message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static SaveData ParseFrom(pb::CodedInputStream input) {
      var message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        if (tag == 0) {
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }

        if (pb::WireFormat.IsEndGroupTag(tag)) {
          return;
        }

        // 10 = (1 << 3) | 2, the length-delimited submessage in field 1, merged into the existing
        // Work object.
        switch (tag) {
          case 10: {
            input.ReadMessage(Work);
            break;
          }

          default: {
            input.SkipField();
            break;
          }
        }
      }

    }

    /// <summary>
    /// Work starts non-null, so field 1 is written unless a caller has set it to null.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (this.Work != null) {
        output.WriteMessage(1, this.Work);
      }

    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (this.Work != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(1, this.Work);
      }

      return size;
    }

    #region Nested types
    public static class Types {
      public enum VoiceType {
        ESaveDataVoiceLanguageTypeJapanese = 0,
        ESaveDataVoiceLanguageTypeEnglish = 1,
        ESaveDataVoiceLanguageTypeMax = 2,
      }

      /// <summary>
      /// Holds settings, progress counters and four flag lists. Fields 1–15 are single varints, and
      /// fields 16–19 are bool lists that accept both unpacked and packed input.
      /// </summary>
      public sealed class SaveLoadWork : pb::Message {
        private static readonly SaveLoadWork defaultInstance = new SaveLoadWork();
        public int PlayerFriendship = default;

        public int PlayerSkillSlotNum = default;

        public int MedalNum = default;

        public int BgmVolume = default;

        public int SeVolume = default;

        public int VoiceVolume = default;

        public int TextSpeed = default;

        public bool WalkShake = default;

        public bool CameraUpDownFlip = default;

        public bool CameraLeftRightFlip = default;

        public bool MiniMapType = default;

        public SaveData.Types.VoiceType VoiceType = 0;

        public int Chapter = default;

        public int Scene = default;

        public int Map = default;

        /// <summary>
        /// These four lists are never resized by this class itself; their lengths come only from
        /// what was parsed or what callers add.
        /// </summary>
        public List<bool> UltimateGalleryHave = new List<bool>();

        public List<bool> UltimateGalleryNew = new List<bool>();

        public List<bool> ChapterClearFlag = new List<bool>();

        public List<bool> TechouMenuEnable = new List<bool>();

        public static SaveLoadWork CreateInstance() {
          var message = new SaveLoadWork();
          message.Finish();
          return message;
        }

        public static SaveLoadWork CreateEmpty() {
          return new SaveLoadWork();
        }

        public static SaveLoadWork DefaultInstance {
          get { return defaultInstance; }
        }

        public override void Init() {
        }

        public override void Finish() {
        }

        public static SaveLoadWork ParseFrom(byte[] data) {
          var message = CreateInstance();
          message.MergeFrom(data);
          return message;
        }
        public static SaveLoadWork ParseFrom(System.IO.Stream input) {
          var message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }
        public static SaveLoadWork ParseFrom(pb::CodedInputStream input) {
          var message = CreateInstance();
          message.MergeFrom(input);
          return message;
        }

        /// <summary>
        /// Same merge loop as the outer messages: known tags overwrite scalars or read into lists,
        /// end-of-input or an end-group tag stops, and anything else is skipped.
        /// </summary>
        public override void MergeFrom(pb::CodedInputStream input) {
          uint tag = 0;
          while (input.ReadTag(ref tag)) {
            if (tag == 0) {
              throw pb::InvalidProtocolBufferException.InvalidTag();
            }

            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }

            // Cases run from field 1 (tag 8) to field 15 (tag 120) in steps of 8, since each
            // varint field adds 1 to the field number and its tag is that number shifted left by
            // 3.
            switch (tag) {
              case 8: {
                input.ReadInt32(ref PlayerFriendship);
                break;
              }

              case 16: {
                input.ReadInt32(ref PlayerSkillSlotNum);
                break;
              }

              case 24: {
                input.ReadInt32(ref MedalNum);
                break;
              }

              case 32: {
                input.ReadInt32(ref BgmVolume);
                break;
              }

              case 40: {
                input.ReadInt32(ref SeVolume);
                break;
              }

              case 48: {
                input.ReadInt32(ref VoiceVolume);
                break;
              }

              case 56: {
                input.ReadInt32(ref TextSpeed);
                break;
              }

              case 64: {
                input.ReadBool(ref WalkShake);
                break;
              }

              case 72: {
                input.ReadBool(ref CameraUpDownFlip);
                break;
              }

              case 80: {
                input.ReadBool(ref CameraLeftRightFlip);
                break;
              }

              case 88: {
                input.ReadBool(ref MiniMapType);
                break;
              }

              case 96: {
                input.ReadEnum(ref VoiceType);
                break;
              }

              case 104: {
                input.ReadInt32(ref Chapter);
                break;
              }

              case 112: {
                input.ReadInt32(ref Scene);
                break;
              }

              case 120: {
                input.ReadInt32(ref Map);
                break;
              }

              // From field 16 upward the tag 16 << 3 = 128 no longer fits in seven bits, so it
              // takes two bytes on the wire, though the switch still compares the decoded value.
              case 128: {
                if (UltimateGalleryHave == null) {
                  UltimateGalleryHave = new List<bool>();
                }

                input.ReadBoolArray(tag, UltimateGalleryHave);
                break;
              }

              // 130 = (16 << 3) | 2 is the packed form of the same list. Each list from here on
              // has one unpacked case and one packed case, two apart.
              case 130: {
                if (UltimateGalleryHave == null) {
                  UltimateGalleryHave = new List<bool>();
                }

                input.ReadBoolArray(tag, UltimateGalleryHave);
                break;
              }

              case 136: {
                if (UltimateGalleryNew == null) {
                  UltimateGalleryNew = new List<bool>();
                }

                input.ReadBoolArray(tag, UltimateGalleryNew);
                break;
              }

              case 138: {
                if (UltimateGalleryNew == null) {
                  UltimateGalleryNew = new List<bool>();
                }

                input.ReadBoolArray(tag, UltimateGalleryNew);
                break;
              }

              case 144: {
                if (ChapterClearFlag == null) {
                  ChapterClearFlag = new List<bool>();
                }

                input.ReadBoolArray(tag, ChapterClearFlag);
                break;
              }

              case 146: {
                if (ChapterClearFlag == null) {
                  ChapterClearFlag = new List<bool>();
                }

                input.ReadBoolArray(tag, ChapterClearFlag);
                break;
              }

              case 152: {
                if (TechouMenuEnable == null) {
                  TechouMenuEnable = new List<bool>();
                }

                input.ReadBoolArray(tag, TechouMenuEnable);
                break;
              }

              case 154: {
                if (TechouMenuEnable == null) {
                  TechouMenuEnable = new List<bool>();
                }

                input.ReadBoolArray(tag, TechouMenuEnable);
                break;
              }

              default: {
                input.SkipField();
                break;
              }
            }
          }

        }

        /// <summary>
        /// Fields are written from 1 to 19, each under the same condition CalcSerializedSize uses
        /// for it.
        /// </summary>
        public override void WriteTo(pb::CodedOutputStream output) {
          if (PlayerFriendship != 0) {
            output.WriteInt32(1, PlayerFriendship);
          }

          if (PlayerSkillSlotNum != 0) {
            output.WriteInt32(2, PlayerSkillSlotNum);
          }

          if (MedalNum != 0) {
            output.WriteInt32(3, MedalNum);
          }

          if (BgmVolume != 0) {
            output.WriteInt32(4, BgmVolume);
          }

          if (SeVolume != 0) {
            output.WriteInt32(5, SeVolume);
          }

          if (VoiceVolume != 0) {
            output.WriteInt32(6, VoiceVolume);
          }

          if (TextSpeed != 0) {
            output.WriteInt32(7, TextSpeed);
          }

          // A false bool is left out, just like a zero int, so a record with all settings off
          // writes nothing for fields 8–11.
          if (WalkShake != false) {
            output.WriteBool(8, WalkShake);
          }

          if (CameraUpDownFlip != false) {
            output.WriteBool(9, CameraUpDownFlip);
          }

          if (CameraLeftRightFlip != false) {
            output.WriteBool(10, CameraLeftRightFlip);
          }

          if (MiniMapType != false) {
            output.WriteBool(11, MiniMapType);
          }

          if (VoiceType != 0) {
            output.WriteEnum(12, (int) VoiceType, VoiceType);
          }

          if (Chapter != 0) {
            output.WriteInt32(13, Chapter);
          }

          if (Scene != 0) {
            output.WriteInt32(14, Scene);
          }

          if (Map != 0) {
            output.WriteInt32(15, Map);
          }

          // A null list is skipped, while an empty one is still handed to WriteBoolArray.
          if (UltimateGalleryHave != null) {
            output.WriteBoolArray(16, UltimateGalleryHave);
          }

          if (UltimateGalleryNew != null) {
            output.WriteBoolArray(17, UltimateGalleryNew);
          }

          if (ChapterClearFlag != null) {
            output.WriteBoolArray(18, ChapterClearFlag);
          }

          if (TechouMenuEnable != null) {
            output.WriteBoolArray(19, TechouMenuEnable);
          }

        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }

        /// <summary>
        /// Sums the same fields WriteTo emits; adding a field requires changing both methods the
        /// same way.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (PlayerFriendship != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(1, PlayerFriendship);
          }

          if (PlayerSkillSlotNum != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(2, PlayerSkillSlotNum);
          }

          if (MedalNum != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(3, MedalNum);
          }

          if (BgmVolume != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(4, BgmVolume);
          }

          if (SeVolume != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(5, SeVolume);
          }

          if (VoiceVolume != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(6, VoiceVolume);
          }

          if (TextSpeed != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(7, TextSpeed);
          }

          if (WalkShake != false) {
            size += pb::CodedOutputStream.ComputeBoolSize(8, WalkShake);
          }

          if (CameraUpDownFlip != false) {
            size += pb::CodedOutputStream.ComputeBoolSize(9, CameraUpDownFlip);
          }

          if (CameraLeftRightFlip != false) {
            size += pb::CodedOutputStream.ComputeBoolSize(10, CameraLeftRightFlip);
          }

          if (MiniMapType != false) {
            size += pb::CodedOutputStream.ComputeBoolSize(11, MiniMapType);
          }

          if (VoiceType != 0) {
            size += pb::CodedOutputStream.ComputeEnumSize(12, (int) VoiceType);
          }

          if (Chapter != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(13, Chapter);
          }

          if (Scene != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(14, Scene);
          }

          if (Map != 0) {
            size += pb::CodedOutputStream.ComputeInt32Size(15, Map);
          }

          // Each element costs a two-byte tag plus a one-byte value, since the tag for field 16 is
          // 128. Ten gallery flags therefore add 30 bytes.
          if (UltimateGalleryHave != null) {
            foreach (bool element in UltimateGalleryHave) {
              size += pb::CodedOutputStream.ComputeBoolSize(16, element);
            }

          }

          if (UltimateGalleryNew != null) {
            foreach (bool element in UltimateGalleryNew) {
              size += pb::CodedOutputStream.ComputeBoolSize(17, element);
            }

          }

          if (ChapterClearFlag != null) {
            foreach (bool element in ChapterClearFlag) {
              size += pb::CodedOutputStream.ComputeBoolSize(18, element);
            }

          }

          if (TechouMenuEnable != null) {
            foreach (bool element in TechouMenuEnable) {
              size += pb::CodedOutputStream.ComputeBoolSize(19, element);
            }

          }

          return size;
        }

        /// <summary>
        /// Only compares and does not deduct anything. With MedalNum 5, a num of 5 is allowed and 6
        /// is refused.
        /// </summary>
        public bool CanBuy(int num) {
          return num <= MedalNum;
        }

        /// <summary>
        /// Enumerable.All returns true for an empty list, so an empty UltimateGalleryHave reports
        /// everything owned; a null list throws instead.
        /// </summary>
        public bool UltimateGalleryHaveAll => UltimateGalleryHave.All(v => v == true);
      }

    }
    #endregion

  }

  /// <summary>
  /// Screen state message holding a mode, two flags and a nested help manager, with running and
  /// main-state checks derived from Mode.
  /// </summary>
  public sealed class Anagram : pb::Message, IInputProto, IStateMachineProto {
    private static readonly Anagram defaultInstance = new Anagram();
    public static class Types {
      public enum Mode {
        EStatusBoot = 0,
        EStatusLoading = 1,
        EStatusGameStart = 2,
        EStatusInitialA = 3,
        EStatusPlayStart = 4,
        EStatusPlaying = 5,
        EStatusSpot = 6,
        EStatusConcentration = 7,
        EStatusConcentrationSpot = 8,
        EStatusCatch = 9,
        EStatusMonokuma = 10,
        EStatusHelp = 11,
        EStatusSucceed = 12,
        EStatusKai = 13,
        EStatusCapture = 14,
        EStatusTimeUp = 15,
        EStatusGameOver = 16,
        EStatusGameEnd = 17,
        EStatusDestroy = 18,
        EStatusExit = 19,
      }
    }

    public Anagram.Types.Mode Mode = 0;
    public bool DispQuestion = default;

    public bool HelpOpen = default;

    public Msg.HelpManager HelpFlashManager = new Msg.HelpManager();

    // 起動しているか
    // 終了までを含む
    public bool IsActive {
      get {
        // Zero is EStatusBoot, so every later mode counts as active, up to and including
        // EStatusExit.
        return Mode > 0;
      }
    }

    // メイン画面かどうか
    public bool IsMain {
      get {
        // Main means the five play-time modes, values 5 through 9. Help, succeed, time-up and the
        // end states all return false.
        switch (Mode) {
          case Anagram.Types.Mode.EStatusPlaying:
          case Anagram.Types.Mode.EStatusSpot:
          case Anagram.Types.Mode.EStatusConcentration:
          case Anagram.Types.Mode.EStatusConcentrationSpot:
          case Anagram.Types.Mode.EStatusCatch:
            return true;
          default:
            return false;
        }
      }
    }

    public static Anagram CreateInstance() {
      var message = new Anagram();
      message.Finish();
      return message;
    }

    public static Anagram CreateEmpty() {
      return new Anagram();
    }

    public static Anagram DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static Anagram ParseFrom(byte[] data) {
      var message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static Anagram ParseFrom(System.IO.Stream input) {
      var message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static Anagram ParseFrom(pb::CodedInputStream input) {
      var message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        if (tag == 0) {
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }

        if (pb::WireFormat.IsEndGroupTag(tag)) {
          return;
        }

        switch (tag) {
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }

          case 16: {
            input.ReadBool(ref DispQuestion);
            break;
          }

          case 24: {
            input.ReadBool(ref HelpOpen);
            break;
          }

          // 34 = (4 << 3) | 2, the length-delimited help manager, merged into the existing
          // instance.
          case 34: {
            input.ReadMessage(HelpFlashManager);
            break;
          }

          default: {
            input.SkipField();
            break;
          }
        }
      }

    }

    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != 0) {
        output.WriteEnum(1, (int) Mode, Mode);
      }

      if (DispQuestion != false) {
        output.WriteBool(2, DispQuestion);
      }

      if (HelpOpen != false) {
        output.WriteBool(3, HelpOpen);
      }

      if (this.HelpFlashManager != null) {
        output.WriteMessage(4, this.HelpFlashManager);
      }

    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }

      if (DispQuestion != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(2, DispQuestion);
      }

      if (HelpOpen != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, HelpOpen);
      }

      if (this.HelpFlashManager != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, this.HelpFlashManager);
      }

      return size;
    }
  }

  /// <summary>
  /// Mini-game state message holding a mode, a help flag and two nested messages, with checks for
  /// active, main and last-phase-main states.
  /// </summary>
  public sealed class TheoryArmingGameMain : pb::Message, IInputProto, IStateMachineProto {
    private static readonly TheoryArmingGameMain defaultInstance = new TheoryArmingGameMain();
    public static class Types {
      public enum Mode {
        EGameStatusNone = 0,
        EGameStatusInitialzie = 1,
        EGameStatusPhaseStart = 2,
        EGameStatusPhaseStartWait = 3,
        EGameStatusPhaseGame = 4,
        EGameStatusPhaseBreak = 5,
        EGameStatusPhaseEnd = 6,
        EGameStatusLastPhaseStart = 7,
        EGameStatusLastPhaseGame = 8,
        EGameStatusLastPhaseEnd = 9,
        EGameStatusEnd = 10,
        EGameStatusPause = 11,
      }
    }

    public TheoryArmingGameMain.Types.Mode Mode = 0;
    public Msg.TheoryArmingMusic TheoryArmingMusic = new Msg.TheoryArmingMusic();

    public bool IsHelpOpen = default;

    public Msg.TheoryArmingLq TheoryArmingLq = new Msg.TheoryArmingLq();

    public static TheoryArmingGameMain CreateInstance() {
      var message = new TheoryArmingGameMain();
      message.Finish();
      return message;
    }

    public static TheoryArmingGameMain CreateEmpty() {
      return new TheoryArmingGameMain();
    }

    public static TheoryArmingGameMain DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static TheoryArmingGameMain ParseFrom(byte[] data) {
      var message = CreateInstance();
      message.MergeFrom(data);
      return message;
    }
    public static TheoryArmingGameMain ParseFrom(System.IO.Stream input) {
      var message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }
    public static TheoryArmingGameMain ParseFrom(pb::CodedInputStream input) {
      var message = CreateInstance();
      message.MergeFrom(input);
      return message;
    }

    public override void MergeFrom(pb::CodedInputStream input) {
      uint tag = 0;
      while (input.ReadTag(ref tag)) {
        if (tag == 0) {
          throw pb::InvalidProtocolBufferException.InvalidTag();
        }

        if (pb::WireFormat.IsEndGroupTag(tag)) {
          return;
        }

        switch (tag) {
          case 8: {
            input.ReadEnum(ref Mode);
            break;
          }

          case 18: {
            input.ReadMessage(this.TheoryArmingMusic);
            break;
          }

          case 24: {
            input.ReadBool(ref IsHelpOpen);
            break;
          }

          case 34: {
            input.ReadMessage(this.TheoryArmingLq);
            break;
          }

          default: {
            input.SkipField();
            break;
          }
        }
      }

    }

    /// <summary>
    /// Both nested messages start non-null, so fields 2 and 4 are written even when they are empty.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Mode != 0) {
        output.WriteEnum(1, (int) Mode, Mode);
      }

      if (this.TheoryArmingMusic != null) {
        output.WriteMessage(2, this.TheoryArmingMusic);
      }

      if (IsHelpOpen != false) {
        output.WriteBool(3, IsHelpOpen);
      }

      if (this.TheoryArmingLq != null) {
        output.WriteMessage(4, this.TheoryArmingLq);
      }

    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != 0) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }

      if (this.TheoryArmingMusic != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, this.TheoryArmingMusic);
      }

      if (IsHelpOpen != false) {
        size += pb::CodedOutputStream.ComputeBoolSize(3, IsHelpOpen);
      }

      if (this.TheoryArmingLq != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, this.TheoryArmingLq);
      }

      return size;
    }

    // 起動しているか
    // 終了までを含む
    public bool IsActive {
      get {
        // Zero is EGameStatusNone, so every other mode is active, including EGameStatusEnd and
        // EGameStatusPause.
        return Mode > 0;
      }
    }

    // メイン画面かどうか
    public bool IsMain {
      get {
        // True only for EGameStatusPhaseGame (4). The last phase's game state (8) is reported
        // separately by IsLastPhaseGame, so code that means either one must check both.
        return Mode == TheoryArmingGameMain.Types.Mode.EGameStatusPhaseGame;
      }
    }

    // ラストフェイズのメインかどうか
    public bool IsLastPhaseGame {
      get {
        // Matches only EGameStatusLastPhaseGame, and is never true at the same time as IsMain.
        return Mode == TheoryArmingGameMain.Types.Mode.EGameStatusLastPhaseGame;
      }
    }
  }

}
