/*
 * Defines a protocol buffer message with no fields, whose only other content is the ePROGRESS enum
 * nested in Types. Because there are no fields, MergeFrom reads and discards its input, WriteTo
 * writes nothing, and SerializedSize is always zero.
 */
using System;
using System.IO;
namespace Msg {
  public sealed class Progress : global::Google.ProtocolBuffers.Message {
    public Progress() { }
    public static Progress CreateInstance() {
      Progress message = new Progress();
      message.Finish();
      return message;
    }

    public static Progress CreateEmpty() {
      return new Progress();
    }

    /// <summary>
    /// Shared instance; with no fields, it carries no state.
    /// </summary>
    private static readonly Progress defaultInstance = new Progress();
    public static Progress DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }


    public override void Finish() {
    }

    #region Reading required input

    public static Progress ParseFrom(byte[] data) {
      Progress result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static Progress ParseFrom(global::System.IO.Stream input) {
      Progress result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static Progress ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      Progress result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // With no known fields, every tag except 0 and an end-group tag is skipped. Tag 0 throws
      // InvalidTag and an end-group tag returns early, so parsing still checks the input's framing
      // while keeping no data.
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0:
            throw global::Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
          default: {
            if (global::Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
        }
      }
    }
    #endregion
    #region Writing output

    /// <summary>
    /// There are no fields to write, so the output stays empty; CalcSerializedSize returns 0 to
    /// match.
    /// </summary>
    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
    }
    private int CalcSerializedSize() {
      int size = 0;
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    #endregion
    #region Enums
    public static class Types {
      /// <summary>
      /// Not used by this message's own fields. Its values run from 0 to 19 with no gaps.
      /// </summary>
      public enum ePROGRESS {
        ProgressLogo = 0,
        ProgressTitleSequence = 1,
        ProgressExtra = 2,
        ProgressSuccessMode = 3,
        ProgressRpgMode = 4,
        ProgressAinoriMode = 5,
        ProgressNovel = 6,
        ProgressSoundGallery = 7,
        ProgressEventGallery = 8,
        ProgressMovieGallery = 9,
        ProgressArtWorkGallery = 10,
        ProgressShinmitsuEvent = 11,
        ProgressCasino = 12,
        ProgressMonomono = 13,
        ProgressTest = 14,
        ProgressDbgTitle = 15,
        ProgressDbgMainMenu = 16,
        ProgressSeChecker = 17,
        ProgressVoiceChecker = 18,
        ProgressExit = 19,
      }

    }
    #endregion
    
  }
}
