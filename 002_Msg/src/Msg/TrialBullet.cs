/*
 * Holds a Mode, a list of nested Bullet messages and three colour numbers as protocol buffer
 * fields 1 to 5. Each Bullet carries a Width, two flags and an X/Y position. ParseFrom on either
 * class creates an instance and lets MergeFrom fill it, and each field-2 entry in the input
 * becomes one Bullet in Bullets. WriteTo and CalcSerializedSize apply the same per-field default
 * tests, and the outer size adds each Bullet's length-prefixed size, so the two methods must
 * change together.
 */
using System.Collections.Generic;
using System.IO;
namespace Msg {
  public sealed class TrialBullet : global::Google.ProtocolBuffers.Message {
    public TrialBullet() { }
    public static TrialBullet CreateInstance() {
      TrialBullet message = new TrialBullet();
      message.Finish();
      return message;
    }

    public static TrialBullet CreateEmpty() {
      return new TrialBullet();
    }

    /// <summary>
    /// Shared instance whose Bullets list comes from the field initializer, so adding to
    /// DefaultInstance.Bullets changes what every caller of DefaultInstance sees.
    /// </summary>
    private static readonly TrialBullet defaultInstance = new TrialBullet();
    public static TrialBullet DefaultInstance {
      get { return defaultInstance; }
    }

    public override void Init() {
    }


    public override void Finish() {
    }

    #region Reading required input

    public static TrialBullet ParseFrom(byte[] data) {
      TrialBullet result = CreateInstance();
      result.MergeFrom(data);
      return result;
    }

    public static TrialBullet ParseFrom(global::System.IO.Stream input) {
      TrialBullet result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public static TrialBullet ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      TrialBullet result = CreateInstance();
      result.MergeFrom(input);
      return result;
    }

    public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
      uint tag = 0;
      // Tag 8 is Mode, tag 18 is field 2 as a length-delimited block, and tags 24, 32 and 40 are
      // fields 3, 4 and 5 as varints. Tag 0 throws, an end-group tag returns and anything else is
      // skipped.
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
          case 8: {
            input.ReadEnum<Types.Mode>(ref Mode);
            break;
          }
          case 18: {
            // Recreates the list if a caller set it to null, so ReadMessageArray is always handed
            // a list to add to.
            if (Bullets == null) Bullets = new List<global::Msg.TrialBullet.Types.Bullet>();
            // CreateInstance is passed as the factory, so each element starts as a fresh Bullet
            // before its bytes are merged in.
            input.ReadMessageArray(tag, Bullets, global::Msg.TrialBullet.Types.Bullet.CreateInstance);
            break;
          }
          case 24: {
            input.ReadInt32(ref SelectedColorBase);
            break;
          }
          case 32: {
            input.ReadInt32(ref SelectedColorBody);
            break;
          }
          case 40: {
            input.ReadInt32(ref SelectedColorGrow);
            break;
          }
        }
      }
    }
    #endregion
    #region Writing output

    public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
      if (Mode != global::Msg.TrialBullet.Types.Mode.TbsLoadScpStart) {
        output.WriteEnum(1, (int)Mode, (object)Mode);
      }
      // An empty list writes nothing. Each element is written as its own tag 18 entry with a
      // length prefix, in list order.
      if (Bullets != null) {
        output.WriteMessageArray(2, Bullets);
      }
      // Colour values of 0 are omitted. A negative value costs a 10-byte varint plus its tag.
      if (SelectedColorBase != 0) {
        output.WriteInt32(3, SelectedColorBase);
      }
      if (SelectedColorBody != 0) {
        output.WriteInt32(4, SelectedColorBody);
      }
      if (SelectedColorGrow != 0) {
        output.WriteInt32(5, SelectedColorGrow);
      }
    }
    /// <summary>
    /// Must match WriteTo. For example, Mode = TbsKtSelectWait (4) gives 2 bytes. Two Bullets
    /// holding only Width = 1 each cost 1 tag + 1 length + 2 content = 4 bytes, 8 in total.
    /// SelectedColorBase = 3 adds 2, so the result is 12.
    /// </summary>
    private int CalcSerializedSize() {
      int size = 0;
      if (Mode != global::Msg.TrialBullet.Types.Mode.TbsLoadScpStart) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeEnumSize(1, (int) Mode);
      }
      if (Bullets != null) {
        foreach (global::Msg.TrialBullet.Types.Bullet element in Bullets) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, element);
        }
      }
      if (SelectedColorBase != 0) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, SelectedColorBase);
      }
      if (SelectedColorBody != 0) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, SelectedColorBody);
      }
      if (SelectedColorGrow != 0) {
        size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, SelectedColorGrow);
      }
      return size;
    }

    public override int SerializedSize {
      get { return CalcSerializedSize(); }
    }
    #endregion
    #region Enums
    public static class Types {
      /// <summary>
      /// Nested message for one list entry. It is read and written through the outer message's
      /// field 2 and can also be parsed alone through its own ParseFrom overloads.
      /// </summary>
      public sealed class Bullet : global::Google.ProtocolBuffers.Message {
        public Bullet() { }
        public static Bullet CreateInstance() {
          Bullet message = new Bullet();
          message.Finish();
          return message;
        }

        public static Bullet CreateEmpty() {
          return new Bullet();
        }

        private static readonly Bullet defaultInstance = new Bullet();
        public static Bullet DefaultInstance {
          get { return defaultInstance; }
        }

        public override void Init() {
        }


        public override void Finish() {
        }

        #region Reading required input

        public static Bullet ParseFrom(byte[] data) {
          Bullet result = CreateInstance();
          result.MergeFrom(data);
          return result;
        }

        public static Bullet ParseFrom(global::System.IO.Stream input) {
          Bullet result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        public static Bullet ParseFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
          Bullet result = CreateInstance();
          result.MergeFrom(input);
          return result;
        }

        public override void MergeFrom(global::Google.ProtocolBuffers.CodedInputStream input) {
          uint tag = 0;
          // Width (8) and the two flags (16, 40) are varints. PositonX and PositonY use tags 29
          // and 37, which are fields 3 and 4 with wire type 5, a fixed 4-byte float.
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
              case 8: {
                input.ReadInt32(ref Width);
                break;
              }
              case 16: {
                input.ReadBool(ref DrawFlg);
                break;
              }
              case 29: {
                input.ReadFloat(ref PositonX);
                break;
              }
              case 37: {
                input.ReadFloat(ref PositonY);
                break;
              }
              case 40: {
                input.ReadBool(ref SelectFlg);
                break;
              }
            }
          }
        }
        #endregion
        #region Writing output

        public override void WriteTo(global::Google.ProtocolBuffers.CodedOutputStream output) {
          if (Width != 0) {
            output.WriteInt32(1, Width);
          }
          if (DrawFlg) {
            output.WriteBool(2, DrawFlg);
          }
          // 0f and -0f compare equal, so either is omitted and read back as 0f. NaN is not equal
          // to 0f and is written.
          if (PositonX != 0f) {
            output.WriteFloat(3, PositonX);
          }
          if (PositonY != 0f) {
            output.WriteFloat(4, PositonY);
          }
          if (SelectFlg) {
            output.WriteBool(5, SelectFlg);
          }
        }
        /// <summary>
        /// A float always takes 5 bytes (tag plus 4), a true bool 2 and a Width from 1 to 127 also
        /// 2. A Bullet with every field set and such a Width is 2 + 2 + 5 + 5 + 2 = 16 bytes.
        /// </summary>
        private int CalcSerializedSize() {
          int size = 0;
          if (Width != 0) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, Width);
          }
          if (DrawFlg) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, DrawFlg);
          }
          if (PositonX != 0f) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(3, PositonX);
          }
          if (PositonY != 0f) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(4, PositonY);
          }
          if (SelectFlg) {
            size += global::Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(5, SelectFlg);
          }
          return size;
        }

        public override int SerializedSize {
          get { return CalcSerializedSize(); }
        }
        #endregion

        public int Width;
        public bool DrawFlg;
        public float PositonX;
        public float PositonY;
        public bool SelectFlg;
      }

      /// <summary>
      /// Values run from 0 to 21 with no gaps, each a one-byte varint, so a non-default Mode adds 2
      /// bytes.
      /// </summary>
      public enum Mode {
        TbsLoadScpStart = 0,
        TbsLoadScpChk = 1,
        TbsLoadScpEnd = 2,
        TbsKtSelectIn = 3,
        TbsKtSelectWait = 4,
        TbsKtSelectUp = 5,
        TbsKtSelectDown = 6,
        TbsKtSelectOut = 7,
        TbsKtNormalIn = 8,
        TbsKtNormalWait = 9,
        TbsKtNormalSelectIn = 10,
        TbsKtNormalSelectWait = 11,
        TbsKtNormalLaunchIn = 12,
        TbsKtNormalLaunchWait = 13,
        TbsKtNormalLaunchWait2 = 14,
        TbsKtNormalLaunchEnd = 15,
        TbsKtNormalLIn = 16,
        TbsKtNormalLWait = 17,
        TbsKtNormalLOut = 18,
        TbsKtNormalStartIn = 19,
        TbsKtNormalStartWait = 20,
        TbsKtNormalStartOut = 21,
      }

    }
    #endregion

    /// <summary>
    /// Starts as an empty list so that WriteTo, CalcSerializedSize and MergeFrom have a list to
    /// work with. WriteTo and CalcSerializedSize skip field 2 if it is null.
    /// </summary>
    public List<global::Msg.TrialBullet.Types.Bullet> Bullets = new List<global::Msg.TrialBullet.Types.Bullet>();    
    public TrialBullet.Types.Mode Mode = global::Msg.TrialBullet.Types.Mode.TbsLoadScpStart;
    /// <summary>
    /// Three independent varint fields, 3, 4 and 5, each left out when 0.
    /// </summary>
    public int SelectedColorBase;
    public int SelectedColorBody;
    public int SelectedColorGrow;
  }
}
