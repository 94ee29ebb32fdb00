/*
 * Carries the character gallery state: a Mode, selected character, face and voice indices, request
 * and lock flags, and a list of FlashAnim messages, serialised as protocol buffer fields 1 to 9.
 * MergeFrom assigns fields by tag, WriteTo emits them in field-number order, and
 * CalcSerializedSize repeats WriteTo's presence checks so SerializedSize matches the written
 * bytes. Scalars at zero, false or None are left off the wire, while FlashAnim entries are
 * appended as they are read. The Is... properties at the end map Mode onto the phases that callers
 * test for.
 */
namespace Msg {
  public sealed class CharacterGallery : Google.ProtocolBuffers.Message {
    public static class Types {
      public enum Mode {
        None = 0,
        Initialize = 1,
        Start = 2,
        StartWait = 3,
        CharacterListMain = 4,
        CharacterListToDetailList = 5,
        CharacterListToDetailListWait = 6,
        DetailListFace = 7,
        DetailListFaceWait = 8,
        DetailListFaceMain = 9,
        DetailListFaceToFullSizeImage = 10,
        DetailListFaceToFullSizeImageWait = 11,
        FullSizeImageMain = 12,
        FullSizeImageMainHideUi = 13,
        FullSizeImageToDetailListFace = 14,
        FullSizeImageToDetailListFaceWait = 15,
        DetailListVoice = 16,
        DetailListVoiceWait = 17,
        DetailListVoiceMain = 18,
        DetailListToCharacterList = 19,
        DetailListToCharacterListWait = 20,
        Exit = 21,
        ExitWait = 22,
      }
      public enum Flash {
        Header = 0,
        CharacterList = 1,
        DetailList = 2,
        VoiceListItem = 3,
        FaceListItem = 4,
        Max = 5,
      }
    }

    /// <summary>
    /// Unlike ArtworkGallery and MovieGallery, IsActive here is a stored field sent as field 1, not
    /// a value derived from Mode.
    /// </summary>
    public bool IsActive;
    public Types.Mode Mode;
    public int SelectedCharacter;
    public int SelectedFace;
    public int SelectedVoice;
    public bool DetailRequest;
    public bool FullSizeImageRequest;
    public bool Is_Locked;
    /// <summary>
    /// Starts empty; MergeFrom recreates the list if it has been set to null before field 3
    /// arrives.
    /// </summary>
    public System.Collections.Generic.List<FlashAnim> FlashAnim = new System.Collections.Generic.List<FlashAnim>();

    #region Static
    public static CharacterGallery CreateInstance() {
      CharacterGallery value = new CharacterGallery();
      value.Finish();
      return value;
    }

    public static CharacterGallery CreateEmpty() {
      return new CharacterGallery();
    }

    public static CharacterGallery DefaultInstance { get { return defaultInstance; } }

    public override void Init() {
    }

    public override void Finish() {
    }

    public static CharacterGallery ParseFrom(byte[] data) {
      CharacterGallery instance = CreateInstance();
      instance.MergeFrom(data);
      return instance;
    }

    public static CharacterGallery ParseFrom(System.IO.Stream input) {
      CharacterGallery instance = CreateInstance();
      instance.MergeFrom(input);
      return instance;
    }

    public static CharacterGallery ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
      CharacterGallery instance = CreateInstance();
      instance.MergeFrom(input);
      return instance;
    }

    public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // A tag is field number times 8 plus wire type: 8, 16 and 32 to 72 in steps of 8 are varint
      // fields 1, 2 and 4 to 9, and 26 is field 3, a length-delimited message.
      while (input.ReadTag(ref tag)) {
        switch (tag) {
          case 0: {
              throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
            }
          default: {
              if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
                return;
              }
              input.SkipField();
              break;
            }
          case 8:
            input.ReadBool(ref IsActive);
            break;
          case 16:
            input.ReadEnum(ref Mode);
            break;
          case 26:
            // Repeated messages accumulate: each field-3 entry is appended, so merging into an
            // instance that already has FlashAnim items keeps them and adds the new ones.
            if (FlashAnim == null) FlashAnim = new System.Collections.Generic.List<FlashAnim>();
            input.ReadMessageArray(tag, FlashAnim, Msg.FlashAnim.CreateInstance);
            break;
          case 32:
            input.ReadInt32(ref SelectedCharacter);
            break;
          case 40:
            input.ReadInt32(ref SelectedFace);
            break;
          case 48:
            input.ReadInt32(ref SelectedVoice);
            break;
          case 56:
            input.ReadBool(ref DetailRequest);
            break;
          case 64:
            input.ReadBool(ref FullSizeImageRequest);
            break;
          case 72:
            input.ReadBool(ref Is_Locked);
            break;
        }
      }
    }

    public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
      // Only non-default scalars are written; SelectedCharacter 0, for example, produces no bytes,
      // and a fresh reader still sees 0 because that is the field's default.
      if (IsActive != false) {
        output.WriteBool(1, IsActive);
      }
      if (Mode != Types.Mode.None) {
        output.WriteEnum(2, (int)Mode, Mode);
      }
      // A non-null list is passed to WriteMessageArray even when it is empty; CalcSerializedSize
      // adds nothing for an empty list.
      if (FlashAnim != null) {
        output.WriteMessageArray(3, FlashAnim);
      }
      if (SelectedCharacter != 0) {
        output.WriteInt32(4, SelectedCharacter);
      }
      if (SelectedFace != 0) {
        output.WriteInt32(5, SelectedFace);
      }
      if (SelectedVoice != 0) {
        output.WriteInt32(6, SelectedVoice);
      }
      if (DetailRequest != false) {
        output.WriteBool(7, DetailRequest);
      }
      if (FullSizeImageRequest != false) {
        output.WriteBool(8, FullSizeImageRequest);
      }
      if (Is_Locked != false) {
        output.WriteBool(9, Is_Locked);
      }
    }

    public override int SerializedSize {
      get {
        return CalcSerializedSize();
      }
    }

    private int CalcSerializedSize() {
      int size = 0;
      if (IsActive != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, IsActive);
      }
      if (Mode != Types.Mode.None) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(2, (int) Mode);
      }
      if (FlashAnim != null) {
        // Each element is sized as its own field-3 message, so a list of three FlashAnim items
        // adds three ComputeMessageSize results.
        foreach (FlashAnim element in FlashAnim) {
          size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(3, element);
        }
      }
      if (SelectedCharacter != 0) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, SelectedCharacter);
      }
      if (SelectedFace != 0) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, SelectedFace);
      }
      if (SelectedVoice != 0) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, SelectedVoice);
      }
      if (DetailRequest != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(7, DetailRequest);
      }
      if (FullSizeImageRequest != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(8, FullSizeImageRequest);
      }
      if (Is_Locked != false) {
        size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(9, Is_Locked);
      }
      return size;
    }
    #endregion
    public bool IsCharacterListMain {
      get { return Mode == Types.Mode.CharacterListMain; }
    }
    /// <summary>
    /// Matches only the Wait step of the list-to-detail transition, not CharacterListToDetailList
    /// itself.
    /// </summary>
    public bool IsDetailWait {
      get { return Mode == Types.Mode.CharacterListToDetailListWait; }
    }
    /// <summary>
    /// True in either detail main state, face or voice; IsFaceListMain and IsVoiceListMain tell
    /// them apart.
    /// </summary>
    public bool IsDetalListMain {
      get { return Mode == Types.Mode.DetailListFaceMain || Mode == Types.Mode.DetailListVoiceMain; }
    }
    public bool IsFaceListMain {
      get { return Mode == Types.Mode.DetailListFaceMain; }
    }
    public bool IsVoiceListMain {
      get { return Mode == Types.Mode.DetailListVoiceMain; }
    }
    /// <summary>
    /// Matches only the transition state DetailListFaceToFullSizeImage, not its Wait state or the
    /// full-size states.
    /// </summary>
    public bool IsStartFullSize {
      get { return Mode == Types.Mode.DetailListFaceToFullSizeImage; }
    }
    /// <summary>
    /// Covers both full-size states, with and without UI; IsFullSizeMain and IsFullSizeMainNoUi
    /// test each one alone.
    /// </summary>
    public bool IsFullSize {
      get { return Mode == Types.Mode.FullSizeImageMain || Mode == Types.Mode.FullSizeImageMainHideUi; }
    }
    public bool IsFullSizeMain {
      get { return Mode == Types.Mode.FullSizeImageMain; }
    }
    public bool IsFullSizeMainNoUi {
      get { return Mode == Types.Mode.FullSizeImageMainHideUi; }
    }
    /// <summary>
    /// Returned by DefaultInstance to every caller; its fields are public and writable, so changing
    /// them changes what all those callers see.
    /// </summary>
    private static readonly CharacterGallery defaultInstance = new CharacterGallery();
  }
}
