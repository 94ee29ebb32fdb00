/*
 * Defines two wire messages. BackLogFlashManager wraps one embedded BacklogTop under field 1, and
 * BacklogTopRequest carries a single int32, SelectCursor, under field 1. Each ParseFrom builds a
 * finished instance and passes it to MergeFrom, which reads tags until the input ends. WriteTo and
 * SerializedSize emit and measure the same fields under the same tests, so the computed size
 * matches the bytes written. Unknown fields are skipped, not stored, so they are lost when a
 * message is read and then written again.
 */
using System.IO;
using Google.ProtocolBuffers.Collections;
using Google.ProtocolBuffers.Descriptors;
using Google.ProtocolBuffers.FieldAccess;
using Google.ProtocolBuffers;

namespace Msg
{
  #region Messages
  public sealed class BackLogFlashManager : Message {
    #region Construction
    /// <summary>
    /// A single shared instance, built when the type is first used. Its fields are public and
    /// writable, so a change made through DefaultInstance is seen by every caller that reads it.
    /// </summary>
    static readonly BackLogFlashManager defaultInstance = new BackLogFlashManager();

    public BackLogFlashManager() {}

    /// <summary>
    /// Runs the Finish hook before returning, and CreateEmpty skips that step. Finish is empty
    /// here, so both currently produce the same state.
    /// </summary>
    public static BackLogFlashManager CreateInstance() {
      BackLogFlashManager returnMessage = new BackLogFlashManager();
      returnMessage.Finish();
      return returnMessage;
    }

    public static BackLogFlashManager CreateEmpty() {
      return new BackLogFlashManager();
    }

    public static BackLogFlashManager DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    /// <summary>
    /// Each ParseFrom overload starts from CreateInstance and then hands off to the matching
    /// MergeFrom, so fields missing from the input keep their defaults.
    /// </summary>
    public static BackLogFlashManager ParseFrom(byte[] data) {
      BackLogFlashManager returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static BackLogFlashManager ParseFrom(Stream input) {
      BackLogFlashManager returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static BackLogFlashManager ParseFrom(CodedInputStream input) {
      BackLogFlashManager returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// Loops until ReadTag reports the end of input. Tag 10 is field 1 with the length-delimited
    /// wire type, (1 &lt;&lt; 3) | 2. A zero tag is rejected as invalid, an end-group tag stops
    /// reading so an enclosing group can resume, and any other tag is skipped and dropped.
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
          // Reads into the existing BacklogTop object rather than replacing it, so a second
          // field-1 entry in the same input merges into the first.
          input.ReadMessage(BacklogTop);
          break;
        }
      }
      }
    }
    #endregion

    /// <summary>
    /// Starts non-null, so WriteTo emits field 1 even when nothing was set. Only assigning null
    /// leaves it out.
    /// </summary>
    public BacklogTop BacklogTop = new BacklogTop();

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      if (BacklogTop != null) {
        output.WriteMessage(1, BacklogTop);
      }
    }

    /// <summary>
    /// Must use the same condition as WriteTo. For an inner message of 5 bytes, the size is 1 tag
    /// byte + 1 length byte + 5 = 7.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (BacklogTop != null) {
        size += CodedOutputStream.ComputeMessageSize(1, BacklogTop);
      }
      return size;
    }

    /// <summary>
    /// Recomputed on every read; nothing is cached.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

  }
  #endregion

  #region Messages
  public sealed class BacklogTopRequest : Message {
    #region Construction
    static readonly BacklogTopRequest defaultInstance = new BacklogTopRequest();

    public BacklogTopRequest() {}

    public static BacklogTopRequest CreateInstance() {
      BacklogTopRequest returnMessage = new BacklogTopRequest();
      returnMessage.Finish();
      return returnMessage;
    }

    public static BacklogTopRequest CreateEmpty() {
      return new BacklogTopRequest();
    }

    public static BacklogTopRequest DefaultInstance {
      get { return defaultInstance; }
    }

    #endregion

    #region Methods
    public override void Init() {
    }

    public override void Finish() {
    }

    public static BacklogTopRequest ParseFrom(byte[] data) {
      BacklogTopRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(data);
      return returnMessage;
    }

    public static BacklogTopRequest ParseFrom(Stream input) {
      BacklogTopRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    public static BacklogTopRequest ParseFrom(CodedInputStream input) {
      BacklogTopRequest returnMessage = CreateInstance();
      returnMessage.MergeFrom(input);
      return returnMessage;
    }

    /// <summary>
    /// Tag 8 is field 1 with the varint wire type, (1 &lt;&lt; 3) | 0. A later occurrence
    /// overwrites the earlier value.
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
        case 8: {
          input.ReadInt32(ref SelectCursor);
          break;
        }
      }
      }
    }
    #endregion

    public int SelectCursor = 0;

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Zero is the default and is not written, so a reader cannot tell an explicit 0 from a
      // missing field.
      if (SelectCursor != 0) {
        output.WriteInt32(1, SelectCursor);
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (SelectCursor != 0) {
        // For SelectCursor = 300 this is 1 tag byte + 2 varint bytes = 3. A negative value takes
        // 10 varint bytes, giving 11.
        size += CodedOutputStream.ComputeInt32Size(1, SelectCursor);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }

  }
  #endregion

}
