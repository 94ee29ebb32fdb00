/*
 * Four protocol buffer messages, each with hand-written parse, write and size code. ParseFrom
 * builds an instance with CreateInstance and hands the input to MergeFrom, which reads tags until
 * input ends, fills known fields and skips the rest. WriteTo and CalcSerializedSize must list the
 * same fields with the same numbers and null or zero checks, because SerializedSize has to
 * describe exactly what WriteTo emits. Three messages only wrap nested messages;
 * TrialBadendRequest carries one int.
 */
using Google.ProtocolBuffers;

namespace Msg {
  //トウラン
  public sealed class TowaRun : Google.ProtocolBuffers.Message {
    /// <summary>
    /// Each nested field starts as a fresh instance, so MergeFrom can read straight into it and
    /// WriteTo emits all five unless a caller sets one to null.
    /// </summary>
    public CasinoTitle CasinoTitle = new CasinoTitle ();
    public CasinoOdds CasinoOdds = new CasinoOdds ();
    public CasinoResult CasinoResult = new CasinoResult ();
    public TowaRunGame TowaRunGame = new TowaRunGame ();
    public CasinoCoinExchange CoinExchange = new CasinoCoinExchange ();

    public TowaRun () {
    }

    /// <summary>
    /// Runs Finish after construction, which CreateEmpty skips; Finish has no body in this class,
    /// so both return equivalent objects.
    /// </summary>
    public static TowaRun CreateInstance () {
      TowaRun cur = new TowaRun ();
      cur.Finish ();
      return cur;
    }
    public static TowaRun CreateEmpty () {
      return new TowaRun ();
    }
    /// <summary>
    /// One static instance per class, handed to every caller; its public fields are not read-only,
    /// so a change to them is seen by every reader of DefaultInstance.
    /// </summary>
    public static TowaRun DefaultInstance {
      get { return defaultInstance; }
    }
    private static readonly TowaRun defaultInstance = new TowaRun ();

    public override void Init () {
    }

    public override void Finish () {
    }

    /// <summary>
    /// The three ParseFrom overloads differ only in input source; each merges into a new instance,
    /// so fields absent from the input keep their initial values.
    /// </summary>
    public static TowaRun ParseFrom (byte[] data) {
      TowaRun info = CreateInstance ();
      info.MergeFrom (data);
      return info;
    }
    public static TowaRun ParseFrom (System.IO.Stream input) {
      TowaRun info = CreateInstance ();
      info.MergeFrom (input);
      return info;
    }
    public static TowaRun ParseFrom (Google.ProtocolBuffers.CodedInputStream input) {
      TowaRun info = CreateInstance ();
      info.MergeFrom (input);
      return info;
    }
    /// <summary>
    /// Tags combine field number and wire type as number * 8 + type: 10, 18, 26, 34 and 42 are
    /// fields 1 to 5 with length-delimited type 2, for example field 3 gives 3 * 8 + 2 = 26.
    /// </summary>
    public override void MergeFrom (Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      // ReadTag returning false at end of input is the normal way the loop ends.
      while (input.ReadTag (out tag)) {
        switch (tag) {
          // Tag 0 names no field, so it is rejected rather than skipped.
          case 0:
            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag ();
          default: {
              // An end-group tag means this message was read as a group body, so parsing stops
              // here and control returns to the caller.
              if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
                return;
              }
              // The parse level is raised only for the duration of the skip and lowered again
              // afterwards.
              this.CurrentInParseLevel += 1;
              input.SkipField ();
              this.CurrentInParseLevel -= 1;
              break;
            }
          case 10: {
              // Reads into the instance the field already holds; the field reference itself is not
              // replaced.
              input.ReadMessage (this.CasinoTitle);
              break;
            }
          case 18: {
              input.ReadMessage (this.CasinoOdds);
              break;
            }
          case 26: {
              input.ReadMessage (this.CasinoResult);
              break;
            }
          case 34: {
              input.ReadMessage (this.TowaRunGame);
              break;
            }
          case 42: {
              input.ReadMessage (this.CoinExchange);
              break;
            }          
        }
      }
    }
    /// <summary>
    /// Fields are written in number order 1 to 5; a null field is left out, and parsing the result
    /// gives that field a fresh default instance instead of null.
    /// </summary>
    public override void WriteTo (Google.ProtocolBuffers.CodedOutputStream output) {
      if (CasinoTitle != null) {
        output.WriteMessage (1, this.CasinoTitle);
      }
      if (CasinoOdds != null) {
        output.WriteMessage (2, this.CasinoOdds);
      }
      if (CasinoResult != null) {
        output.WriteMessage (3, this.CasinoResult);
      }
      if (TowaRunGame != null) {
        output.WriteMessage (4, this.TowaRunGame);
      }
      if (CoinExchange != null) {
        output.WriteMessage (5, this.CoinExchange);
      }      
    }
    /// <summary>
    /// Recomputed on every access by walking all nested messages; no value is cached.
    /// </summary>
    public override int SerializedSize {
      get { return CalcSerializedSize (); }
    }

    /// <summary>
    /// Uses the same null checks and field numbers as WriteTo; ComputeMessageSize counts the tag,
    /// the length prefix and the nested body for each field.
    /// </summary>
    private int CalcSerializedSize () {
      int size = 0;
      if (CasinoTitle != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize (1, this.CasinoTitle);
      }
      if (CasinoOdds != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize (2, this.CasinoOdds);
      }
      if (CasinoResult != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize (3, this.CasinoResult);
      }
      if (TowaRunGame != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize (4, this.TowaRunGame);
      }
      if (CoinExchange != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize (5, this.CoinExchange);
      }      
      return size;
    }
  }

  //モノリス
  public sealed class Monolith : Google.ProtocolBuffers.Message {
    /// <summary>
    /// Same layout as TowaRun except that field 4 holds a MonolithGame; fields 1 to 3 and 5 use the
    /// same numbers and types, so they encode identically in both messages.
    /// </summary>
    public CasinoTitle CasinoTitle = new CasinoTitle ();
    public CasinoOdds CasinoOdds = new CasinoOdds ();
    public CasinoResult CasinoResult = new CasinoResult ();
    public MonolithGame MonolithGame = new MonolithGame ();
    public CasinoCoinExchange CoinExchange = new CasinoCoinExchange ();

    public Monolith () {
    }

    /// <summary>
    /// Runs Finish, which is empty here, so the result matches CreateEmpty.
    /// </summary>
    public static Monolith CreateInstance () {
      Monolith cur = new Monolith ();
      cur.Finish ();
      return cur;
    }
    public static Monolith CreateEmpty () {
      return new Monolith ();
    }
    public static Monolith DefaultInstance {
      get { return defaultInstance; }
    }
    private static readonly Monolith defaultInstance = new Monolith ();

    public override void Init () {
    }

    public override void Finish () {
    }

    /// <summary>
    /// Every overload merges into a new instance, so a field missing from the input stays a fresh
    /// default instance.
    /// </summary>
    public static Monolith ParseFrom (byte[] data) {
      Monolith info = CreateInstance ();
      info.MergeFrom (data);
      return info;
    }
    public static Monolith ParseFrom (System.IO.Stream input) {
      Monolith info = CreateInstance ();
      info.MergeFrom (input);
      return info;
    }
    public static Monolith ParseFrom (Google.ProtocolBuffers.CodedInputStream input) {
      Monolith info = CreateInstance ();
      info.MergeFrom (input);
      return info;
    }
    /// <summary>
    /// Tag 34 fills MonolithGame here; every other case matches TowaRun's parse.
    /// </summary>
    public override void MergeFrom (Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      while (input.ReadTag (out tag)) {
        switch (tag) {
          case 0:
            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag ();
          default: {
              // An end-group tag ends this message early and hands control back to the caller.
              if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
                return;
              }
              this.CurrentInParseLevel += 1;
              input.SkipField ();
              this.CurrentInParseLevel -= 1;
              break;
            }
          case 10: {
              input.ReadMessage (this.CasinoTitle);
              break;
            }
          case 18: {
              input.ReadMessage (this.CasinoOdds);
              break;
            }
          case 26: {
              input.ReadMessage (this.CasinoResult);
              break;
            }
          case 34: {
              input.ReadMessage (this.MonolithGame);
              break;
            }
          case 42: {
              input.ReadMessage (this.CoinExchange);
              break;
            }        
        }
      }
    }
    /// <summary>
    /// Field 4 is MonolithGame; the order and the rule of leaving out null fields match
    /// TowaRun.WriteTo.
    /// </summary>
    public override void WriteTo (Google.ProtocolBuffers.CodedOutputStream output) {
      if (CasinoTitle != null) {
        output.WriteMessage (1, this.CasinoTitle);
      }
      if (CasinoOdds != null) {
        output.WriteMessage (2, this.CasinoOdds);
      }
      if (CasinoResult != null) {
        output.WriteMessage (3, this.CasinoResult);
      }
      if (MonolithGame != null) {
        output.WriteMessage (4, this.MonolithGame);
      }
      if (CoinExchange != null) {
        output.WriteMessage (5, this.CoinExchange);
      }      
    }
    public override int SerializedSize {
      get { return CalcSerializedSize (); }
    }

    /// <summary>
    /// Must stay in step with WriteTo field for field, including field 4 being MonolithGame.
    /// </summary>
    private int CalcSerializedSize () {
      int size = 0;
      if (CasinoTitle != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize (1, this.CasinoTitle);
      }
      if (CasinoOdds != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize (2, this.CasinoOdds);
      }
      if (CasinoResult != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize (3, this.CasinoResult);
      }
      if (MonolithGame != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize (4, this.MonolithGame);
      }
      if (CoinExchange != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize (5, this.CoinExchange);
      }      
      return size;
    }
  }

  //チュートリアルフラッシュマネージャー
  public sealed class TutorialFlashManager : Google.ProtocolBuffers.Message {
    /// <summary>
    /// The only field; it travels as tag 10, field 1 with length-delimited wire type 2.
    /// </summary>
    public TutorialTop TutorialTop = new TutorialTop ();

    public TutorialFlashManager () {
    }

    /// <summary>
    /// Finish has no body here, so this equals CreateEmpty in effect.
    /// </summary>
    public static TutorialFlashManager CreateInstance () {
      TutorialFlashManager cur = new TutorialFlashManager ();
      cur.Finish ();
      return cur;
    }
    public static TutorialFlashManager CreateEmpty () {
      return new TutorialFlashManager ();
    }
    public static TutorialFlashManager DefaultInstance {
      get { return defaultInstance; }
    }
    private static readonly TutorialFlashManager defaultInstance = new TutorialFlashManager ();

    public override void Init () {
    }

    public override void Finish () {
    }

    public static TutorialFlashManager ParseFrom (byte[] data) {
      TutorialFlashManager info = CreateInstance ();
      info.MergeFrom (data);
      return info;
    }
    public static TutorialFlashManager ParseFrom (System.IO.Stream input) {
      TutorialFlashManager info = CreateInstance ();
      info.MergeFrom (input);
      return info;
    }
    public static TutorialFlashManager ParseFrom (Google.ProtocolBuffers.CodedInputStream input) {
      TutorialFlashManager info = CreateInstance ();
      info.MergeFrom (input);
      return info;
    }
    /// <summary>
    /// Any tag other than 10, 0 or an end-group tag is skipped, so input carrying extra fields
    /// still parses and only TutorialTop is kept.
    /// </summary>
    public override void MergeFrom (Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      while (input.ReadTag (out tag)) {
        switch (tag) {
          case 0:
            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag ();
          default: {
              if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
                return;
              }
              this.CurrentInParseLevel += 1;
              input.SkipField ();
              this.CurrentInParseLevel -= 1;
              break;
            }
          case 10: {
              // Fills the existing TutorialTop instance in place.
              input.ReadMessage (this.TutorialTop);
              break;
            }
        }
      }
    }
    /// <summary>
    /// When TutorialTop is null nothing is written, giving a zero-length encoding, which
    /// CalcSerializedSize matches by returning 0.
    /// </summary>
    public override void WriteTo (Google.ProtocolBuffers.CodedOutputStream output) {
      if (TutorialTop != null) {
        output.WriteMessage (1, this.TutorialTop);
      }
    }
    public override int SerializedSize {
      get { return CalcSerializedSize (); }
    }

    private int CalcSerializedSize () {
      int size = 0;
      if (TutorialTop != null) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize (1, this.TutorialTop);
      }
      return size;
    }
  }

  //体験版制限要求
  public sealed class TrialBadendRequest : Google.ProtocolBuffers.Message {

    //カーソル位置
    public int SelectCursor;    

    /// <summary>
    /// SelectCursor, the only field, starts at 0 after construction.
    /// </summary>
    public TrialBadendRequest () {
    }

    public static TrialBadendRequest CreateInstance () {
      TrialBadendRequest cur = new TrialBadendRequest ();
      cur.Finish ();
      return cur;
    }
    public static TrialBadendRequest CreateEmpty () {
      return new TrialBadendRequest ();
    }
    public static TrialBadendRequest DefaultInstance {
      get { return defaultInstance; }
    }
    private static readonly TrialBadendRequest defaultInstance = new TrialBadendRequest ();

    public override void Init () {
    }

    public override void Finish () {
    }

    /// <summary>
    /// A new instance is filled from the bytes; without tag 8 in the input, SelectCursor stays 0.
    /// </summary>
    public static TrialBadendRequest ParseFrom (byte[] data) {
      TrialBadendRequest info = CreateInstance ();
      info.MergeFrom (data);
      return info;
    }
    public static TrialBadendRequest ParseFrom (System.IO.Stream input) {
      TrialBadendRequest info = CreateInstance ();
      info.MergeFrom (input);
      return info;
    }
    public static TrialBadendRequest ParseFrom (Google.ProtocolBuffers.CodedInputStream input) {
      TrialBadendRequest info = CreateInstance ();
      info.MergeFrom (input);
      return info;
    }
    /// <summary>
    /// Tag 8 is field 1 with varint wire type 0, since 1 * 8 + 0 = 8.
    /// </summary>
    public override void MergeFrom (Google.ProtocolBuffers.CodedInputStream input) {
      uint tag;
      while (input.ReadTag (out tag)) {
        switch (tag) {
          case 0:
            throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag ();
          default: {
              if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag (tag)) {
                return;
              }
              this.CurrentInParseLevel += 1;
              input.SkipField ();
              this.CurrentInParseLevel -= 1;
              break;
            }
          case 8: {
              // Passed by ref, so a later tag 8 in the same input overwrites the earlier value.
              input.ReadInt32 (ref SelectCursor);
              break;
            }
        }
      }
    }
    public override void WriteTo (Google.ProtocolBuffers.CodedOutputStream output) {
      // Zero is not written, so a cursor of 0 gives an empty encoding and reads back as 0 through
      // the unchanged default.
      if (SelectCursor != 0) {
        output.WriteInt32 (1, this.SelectCursor);
      }
    }
    public override int SerializedSize {
      get { return CalcSerializedSize (); }
    }

    private int CalcSerializedSize () {
      int size = 0;
      // Example: SelectCursor 3 costs one tag byte plus one varint byte, 2 in all; a negative
      // value is sign-extended to a ten-byte varint, 11 in all.
      if (SelectCursor != 0) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size (1, this.SelectCursor);
      }
      return size;
    }
  }
}
