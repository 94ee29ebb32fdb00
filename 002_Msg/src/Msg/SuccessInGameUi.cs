/*
 * Gathers the per-screen state of a game session into one protocol buffer message: an enum Mode
 * plus nineteen embedded messages in fields 2 to 20. ParseFrom creates an instance, and MergeFrom
 * routes each length-delimited tag to ReadMessage on the matching field, filling the sub-message
 * object already held there. Every sub-message field starts as a new instance, so unless one is
 * set to null, WriteTo emits all of them in field-number order, even empty ones.
 * CalcSerializedSize mirrors WriteTo's conditions so that the size a parent writes before this
 * message matches its bytes.
 */
using pb = global::Google.ProtocolBuffers;
using pbc = global::Google.ProtocolBuffers.Collections;
using pbd = global::Google.ProtocolBuffers.Descriptors;
using scg = global::System.Collections.Generic;
namespace Msg {
  public sealed class SuccessInGameUi : pb::Message {
    public SuccessInGameUi() {}

    public static class Types {
      /// <summary>
      /// Only None (0) is omitted by WriteTo; the other numbers are written as varints under field
      /// 1.
      /// </summary>
      public enum Mode {
          None = 0,
          WaitLoad = 1,
          Fade = 2,
          StageChange = 3,
          Process = 4,
      }
    }
    public static SuccessInGameUi CreateInstance() {
        SuccessInGameUi msg = new SuccessInGameUi();
        msg.Finish();
        return msg;
    }
    public static SuccessInGameUi CreateEmpty() {
      return new SuccessInGameUi();
    }
    public static SuccessInGameUi DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {}
    public override void Finish() {
    }

    /// <summary>
    /// Single shared instance returned by DefaultInstance. Its nested fields are public and
    /// mutable, so edits made through it reach every caller.
    /// </summary>
    private static readonly SuccessInGameUi defaultInstance = new SuccessInGameUi();

    /// <summary>
    /// Field 1; set from tag 8 and written only when not None.
    /// </summary>
    public SuccessInGameUi.Types.Mode Mode;

    /// <summary>
    /// Fields 2 to 20 each start as a fresh instance, so a newly created message already has every
    /// sub-message present and MergeFrom can fill them in place.
    /// </summary>
    public SuccessInGameCardMenuUi SuccessInGameCardMenuUi = new SuccessInGameCardMenuUi();

    public SuccessInGameCardDeleteMenuUi SuccessInGameCardDeleteMenuUi = new SuccessInGameCardDeleteMenuUi();

    public SuccessInGameSkillMenuUi SuccessInGameSkillMenuUi = new SuccessInGameSkillMenuUi();

    public SuccessInGameStatusMenuUi SuccessInGameStatusMenuUi = new SuccessInGameStatusMenuUi();

    /// <summary>
    /// Field 6, read from tag 50. Its type is SuccessInGameStatusUpMenuUi while the field is named
    /// SuccessInGameStatusUpUi, so search by the type name when tracing it.
    /// </summary>
    public SuccessInGameStatusUpMenuUi SuccessInGameStatusUpUi = new SuccessInGameStatusUpMenuUi();

    public SuccessInGameYesNoMenuUi SuccessInGameYesNoMenuUi = new SuccessInGameYesNoMenuUi();

    public SuccessInGameInputCommandUi SuccessInGameInputCommandUi = new SuccessInGameInputCommandUi();

    public SuccessInGameCourseViewUi SuccessInGameCourseViewUi = new SuccessInGameCourseViewUi();

    public SuccessInGameThrowDiceUi SuccessInGameThrowDiceUi = new SuccessInGameThrowDiceUi();

    public SuccessInGameProgressUi SuccessInGameProgressUi = new SuccessInGameProgressUi();

    public SuccessInGameCardProgressUi SuccessInGameCardProgressUi = new SuccessInGameCardProgressUi();

    public SuccessInGameEndAllTurnUi SuccessInGameEndAllTurnUi = new SuccessInGameEndAllTurnUi();

    public SuccessInGameStopSquareNpcUi SuccessInGameStopSquareNpcUi = new SuccessInGameStopSquareNpcUi();

    public SuccessInGameStopSquareMassSkillUi SuccessInGameStopSquareMassSkillUi = new SuccessInGameStopSquareMassSkillUi();

    public SuccessInGameStopSquareMassEventUi SuccessInGameStopSquareMassEventUi = new SuccessInGameStopSquareMassEventUi();

    public SuccessInGameStopSquareMassFriendUi SuccessInGameStopSquareMassFriendUi = new SuccessInGameStopSquareMassFriendUi();

    public SuccessInGameStopSquareSurpriseEventUi SuccessInGameStopSquareSurpriseEventUi = new SuccessInGameStopSquareSurpriseEventUi();

    public SuccessInGameStopSquareSurpriseSeasonUi SuccessInGameStopSquareSurpriseSeasonUi = new SuccessInGameStopSquareSurpriseSeasonUi();

    public SuccessInGameBattleUi SuccessInGameBattleUi = new SuccessInGameBattleUi();

    /// <summary>
    /// Starts from CreateInstance, so the nineteen sub-messages already exist before MergeFrom
    /// reads into them.
    /// </summary>
    public static SuccessInGameUi ParseFrom(byte[] data) {
      SuccessInGameUi msg = CreateInstance();
      msg.MergeFrom(data);
      return msg;
    }

    public static SuccessInGameUi ParseFrom(global::System.IO.Stream input) {
      SuccessInGameUi msg = CreateInstance();
      msg.MergeFrom(input);
      return msg;
    }

    public static SuccessInGameUi ParseFrom(pb::CodedInputStream input) {
      SuccessInGameUi msg = CreateInstance();
      msg.MergeFrom(input);
      return msg;
    }

    /// <summary>
    /// Loops until ReadTag reports end of input or an end-group tag arrives. Tag 0 throws, unknown
    /// tags are skipped, and a repeated sub-message tag is read again into the same object.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input) {
      while (true) {
        uint tag;
        if (input.ReadTag(out tag)) {
          if(tag == 0) {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          } else if (pb::WireFormat.IsEndGroupTag(tag)) {
            break;
          }

          switch (tag)
          {
            // Tags are field << 3 | wire type. Here 8 is field 1 as a varint, while the message
            // fields use wire type 2, so field 2 is 18 and each later field adds 8.
            case 8: {
              input.ReadEnum(ref Mode);
              break;
            }

            // ReadMessage fills the existing SuccessInGameCardMenuUi instance. The field is not
            // reassigned, so references held elsewhere to that object see the parsed values.
            case 18: {
              input.ReadMessage(SuccessInGameCardMenuUi);
              break;
            }

            case 26: {
              input.ReadMessage(SuccessInGameCardDeleteMenuUi);
              break;
            }

            case 34: {
              input.ReadMessage(SuccessInGameSkillMenuUi);
              break;
            }

            case 42: {
              input.ReadMessage(SuccessInGameStatusMenuUi);
              break;
            }

            case 50: {
              input.ReadMessage(SuccessInGameStatusUpUi);
              break;
            }

            case 58: {
              input.ReadMessage(SuccessInGameYesNoMenuUi);
              break;
            }

            case 66: {
              input.ReadMessage(SuccessInGameInputCommandUi);
              break;
            }

            case 74: {
              input.ReadMessage(SuccessInGameCourseViewUi);
              break;
            }

            case 82: {
              input.ReadMessage(SuccessInGameThrowDiceUi);
              break;
            }

            case 90: {
              input.ReadMessage(SuccessInGameProgressUi);
              break;
            }

            case 98: {
              input.ReadMessage(SuccessInGameCardProgressUi);
              break;
            }

            case 106: {
              input.ReadMessage(SuccessInGameEndAllTurnUi);
              break;
            }

            case 114: {
              input.ReadMessage(SuccessInGameStopSquareNpcUi);
              break;
            }

            case 122: {
              input.ReadMessage(SuccessInGameStopSquareMassSkillUi);
              break;
            }

            // From field 16 onward the tag (16 << 3 | 2 = 130) no longer fits in seven bits, so
            // its varint takes two bytes. The switch compares the decoded value, so this only
            // affects size.
            case 130: {
              input.ReadMessage(SuccessInGameStopSquareMassEventUi);
              break;
            }

            case 138: {
              input.ReadMessage(SuccessInGameStopSquareMassFriendUi);
              break;
            }

            case 146: {
              input.ReadMessage(SuccessInGameStopSquareSurpriseEventUi);
              break;
            }

            case 154: {
              input.ReadMessage(SuccessInGameStopSquareSurpriseSeasonUi);
              break;
            }

            // Field 20 (20 << 3 | 2 = 162) is the highest number handled; anything above goes to
            // SkipField.
            case 162: {
              input.ReadMessage(SuccessInGameBattleUi);
              break;
            }

            default: {
              input.SkipField();
              break;
            }
          }
          continue;
        }
        // Reached when ReadTag returns false, meaning no more input.
        break;
      }
    }

    /// <summary>
    /// Writes in ascending field number. WriteMessage puts each sub-message's size before its
    /// bytes, so an empty SuccessInGameCardMenuUi still costs tag 18 plus a zero length, two bytes.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if(Mode != SuccessInGameUi.Types.Mode.None) {
        output.WriteEnum(1, (int) Mode, Mode);
      }

      // Within this method the null check is the only way to drop a sub-message from the output; a
      // non-null empty one is still written.
      if(SuccessInGameCardMenuUi != null) {
        output.WriteMessage(2, SuccessInGameCardMenuUi);
      }

      if(SuccessInGameCardDeleteMenuUi != null) {
        output.WriteMessage(3, SuccessInGameCardDeleteMenuUi);
      }

      if(SuccessInGameSkillMenuUi != null) {
        output.WriteMessage(4, SuccessInGameSkillMenuUi);
      }

      if(SuccessInGameStatusMenuUi != null) {
        output.WriteMessage(5, SuccessInGameStatusMenuUi);
      }

      if(SuccessInGameStatusUpUi != null) {
        output.WriteMessage(6, SuccessInGameStatusUpUi);
      }

      if(SuccessInGameYesNoMenuUi != null) {
        output.WriteMessage(7, SuccessInGameYesNoMenuUi);
      }

      if(SuccessInGameInputCommandUi != null) {
        output.WriteMessage(8, SuccessInGameInputCommandUi);
      }

      if(SuccessInGameCourseViewUi != null) {
        output.WriteMessage(9, SuccessInGameCourseViewUi);
      }

      if(SuccessInGameThrowDiceUi != null) {
        output.WriteMessage(10, SuccessInGameThrowDiceUi);
      }

      if(SuccessInGameProgressUi != null) {
        output.WriteMessage(11, SuccessInGameProgressUi);
      }

      if(SuccessInGameCardProgressUi != null) {
        output.WriteMessage(12, SuccessInGameCardProgressUi);
      }

      if(SuccessInGameEndAllTurnUi != null) {
        output.WriteMessage(13, SuccessInGameEndAllTurnUi);
      }

      if(SuccessInGameStopSquareNpcUi != null) {
        output.WriteMessage(14, SuccessInGameStopSquareNpcUi);
      }

      if(SuccessInGameStopSquareMassSkillUi != null) {
        output.WriteMessage(15, SuccessInGameStopSquareMassSkillUi);
      }

      if(SuccessInGameStopSquareMassEventUi != null) {
        output.WriteMessage(16, SuccessInGameStopSquareMassEventUi);
      }

      if(SuccessInGameStopSquareMassFriendUi != null) {
        output.WriteMessage(17, SuccessInGameStopSquareMassFriendUi);
      }

      if(SuccessInGameStopSquareSurpriseEventUi != null) {
        output.WriteMessage(18, SuccessInGameStopSquareSurpriseEventUi);
      }

      if(SuccessInGameStopSquareSurpriseSeasonUi != null) {
        output.WriteMessage(19, SuccessInGameStopSquareSurpriseSeasonUi);
      }

      // Last write, field 20. A new field must be added to both this method and CalcSerializedSize
      // with the same number and condition.
      if(SuccessInGameBattleUi != null) {
        output.WriteMessage(20, SuccessInGameBattleUi);
      }
    }

    /// <summary>
    /// Recomputed on every access by walking all sub-messages; nothing is cached.
    /// </summary>
    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    /// <summary>
    /// Must keep the same fields and conditions as WriteTo. Example: Mode Process (4) adds 2 bytes.
    /// A SuccessInGameCardMenuUi with Mode In (2) has size 2, so ComputeMessageSize(2, ...) adds 1
    /// tag byte, 1 length byte and 2 body bytes, 4 in all.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if(Mode != SuccessInGameUi.Types.Mode.None) {
        size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }

      // An empty nested message still contributes tag and length bytes: 2 for fields 2 to 15, and
      // 3 for fields 16 to 20 because their tags take two bytes.
      if(SuccessInGameCardMenuUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(2, SuccessInGameCardMenuUi);
      }

      if(SuccessInGameCardDeleteMenuUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(3, SuccessInGameCardDeleteMenuUi);
      }

      if(SuccessInGameSkillMenuUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(4, SuccessInGameSkillMenuUi);
      }

      if(SuccessInGameStatusMenuUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(5, SuccessInGameStatusMenuUi);
      }

      if(SuccessInGameStatusUpUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(6, SuccessInGameStatusUpUi);
      }

      if(SuccessInGameYesNoMenuUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(7, SuccessInGameYesNoMenuUi);
      }

      if(SuccessInGameInputCommandUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(8, SuccessInGameInputCommandUi);
      }

      if(SuccessInGameCourseViewUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(9, SuccessInGameCourseViewUi);
      }

      if(SuccessInGameThrowDiceUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(10, SuccessInGameThrowDiceUi);
      }

      if(SuccessInGameProgressUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(11, SuccessInGameProgressUi);
      }

      if(SuccessInGameCardProgressUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(12, SuccessInGameCardProgressUi);
      }

      if(SuccessInGameEndAllTurnUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(13, SuccessInGameEndAllTurnUi);
      }

      if(SuccessInGameStopSquareNpcUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(14, SuccessInGameStopSquareNpcUi);
      }

      if(SuccessInGameStopSquareMassSkillUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(15, SuccessInGameStopSquareMassSkillUi);
      }

      if(SuccessInGameStopSquareMassEventUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(16, SuccessInGameStopSquareMassEventUi);
      }

      if(SuccessInGameStopSquareMassFriendUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(17, SuccessInGameStopSquareMassFriendUi);
      }

      if(SuccessInGameStopSquareSurpriseEventUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(18, SuccessInGameStopSquareSurpriseEventUi);
      }

      if(SuccessInGameStopSquareSurpriseSeasonUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(19, SuccessInGameStopSquareSurpriseSeasonUi);
      }

      if(SuccessInGameBattleUi != null) {
        size += pb::CodedOutputStream.ComputeMessageSize(20, SuccessInGameBattleUi);
      }

      // The total excludes this message's own tag and length, which a parent adds through
      // ComputeMessageSize.
      return size;
    }
  }
}
