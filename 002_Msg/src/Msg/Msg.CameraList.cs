/*
 * Defines a protocol-buffer message carrying a list of camera records, and decodes and encodes it
 * by hand-written tag switches over the Google.ProtocolBuffers coded streams. ParseFrom builds an
 * instance through CreateInstance and fills it with MergeFrom, which reads tags until the input
 * ends or an end-group tag appears. WriteTo and CalcSerializedSize walk the fields in the same
 * ascending field-number order and use the same omission rules, so the size they report matches
 * what is written. Once a CameraList is decoded, Process passes it to
 * CameraManager.Instance.ResvMessage.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.ProtocolBuffers;
using scg = global::System.Collections.Generic;
namespace Msg {
  
  #region Messages
  /// <summary>
  /// Top-level message. Its only payload is field 1, a repeated embedded CameraInfo message.
  /// </summary>
  public sealed class CameraList : pb::Message, IMessageProcessor {
    /// <summary>
    /// The list is public and can be replaced or set to null; MergeFrom recreates it when null, and
    /// the write and size paths skip it when null.
    /// </summary>
    public scg::List<Msg.CameraList.Types.CameraInfo> Camera = new scg::List<Msg.CameraList.Types.CameraInfo>();

    public CameraList() { }
    /// <summary>
    /// One static instance shared by all callers. Its list is public and mutable, so adding cameras
    /// to it changes what every DefaultInstance user sees.
    /// </summary>
    private static readonly CameraList defaultInstance = new CameraList();

    /// <summary>
    /// Runs Finish before returning; Finish is empty here, so the result currently equals
    /// CreateEmpty's.
    /// </summary>
    public static CameraList CreateInstance()
    {
        CameraList ret = new CameraList();
        ret.Finish();
        return ret;
    }
    /// <summary>
    /// Returns a bare constructed instance without the Finish step that CreateInstance runs.
    /// </summary>
    public static CameraList CreateEmpty()
    {
        return new CameraList();
    }

  /// <summary>
  /// Returns the shared static instance, not a fresh copy.
  /// </summary>
  public static CameraList DefaultInstance {
    get {
     return defaultInstance;
    }
  }
    
  /// <summary>
  /// Both hooks have empty bodies, so nothing runs between construction and use.
  /// </summary>
  public override void Init ()
  {
  }
  public override void Finish ()
  {
  }

    /// <summary>
    /// The byte-array and Stream overloads call MergeFrom overloads inherited from pb::Message; the
    /// CodedInputStream overload calls the switch-based MergeFrom below.
    /// </summary>
    public static CameraList ParseFrom(byte[] data)
    {
        var msg = CreateInstance();
        msg.MergeFrom(data);
        return msg;
    }

    public static CameraList ParseFrom(System.IO.Stream input)
    {
        var msg = CreateInstance();
        msg.MergeFrom(input);
        return msg;
    }

    public static CameraList ParseFrom(pb::CodedInputStream input)
    {
        var msg = CreateInstance();
        msg.MergeFrom(input);
        return msg;
    }

    /// <summary>
    /// Merges into the current contents rather than clearing them first: each decoded camera is
    /// appended to the existing list, so merging the same bytes twice doubles the list.
    /// </summary>
    public override void MergeFrom (pb::CodedInputStream input)
    { 
        uint tag = 0;

      // ReadTag yields false at the end of input, which ends the loop normally.
      while (input.ReadTag (ref tag))
      {
        switch (tag) {
          // A zero tag can never be a valid field key, so it is rejected at once instead of being
          // skipped.
          case 0: {
            throw pb::InvalidProtocolBufferException.InvalidTag();
          }
          // An end-group tag closes the message it belongs to, so MergeFrom returns. Any other
          // unknown tag has its field skipped, which lets newer senders add fields without
          // breaking this reader.
          default: {
            if (pb::WireFormat.IsEndGroupTag(tag)) {
              return;
            }
            input.SkipField();
            break;
          }
          // Tag 10 is field 1 with wire type 2, length-delimited: 1 << 3 | 2 = 10.
          case 10: {
            if (Camera == null) {
                Camera = new scg::List<Msg.CameraList.Types.CameraInfo>();
            }
            // Each element is built with CameraInfo.CreateInstance, filled from the stream, and
            // appended to Camera.
            input.ReadMessageArray(tag, Camera, Msg.CameraList.Types.CameraInfo.CreateInstance);
            break;
          }
        }
      }
    }
    
    /// <summary>
    /// Field number 1 matches the tag 10 that MergeFrom expects, so the output can be read back by
    /// this class.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output) {
      if (Camera != null) {
        output.WriteMessageArray(1, Camera);
      }
    }

    /// <summary>
    /// Not cached: every read walks the whole camera list again.
    /// </summary>
    public override int SerializedSize
        {
            get { return CalcSerializedSize(); }
        }

    /// <summary>
    /// Adds the encoded size of each camera as field 1. An empty or null list gives 0.
    /// </summary>
    int CalcSerializedSize()
    {
      int size = 0;
      if (Camera != null) {
        foreach (Msg.CameraList.Types.CameraInfo element in Camera) {
          size += pb::CodedOutputStream.ComputeMessageSize(1, element);
        }
      }
        return size;
    }
    /// <summary>
    /// Nested holder type for the CameraInfo message.
    /// </summary>
    public static class Types {
    #region Messages
    /// <summary>
    /// One camera record with 37 fields. The float fields use wire type 5, 4 bytes fixed. The int
    /// and bool fields use varints. Mat and Vec4 are repeated floats.
    /// </summary>
    public sealed class CameraInfo : pb::Message {
      public int CamType;
      public int CamNo;
      public float PositionX;
      public float PositionY;
      public float PositionZ;
      public float RotationX;
      public float RotationY;
      public float RotationZ;
      public float TargetX;
      public float TargetY;
      public float TargetZ;
      public float Roll;
      public float FovY;
      public float NearClip;
      public float FarClip;
      public float Screen0X;
      public float Screen0Y;
      public float Screen1X;
      public float Screen1Y;
      public float Screen2X;
      public float Screen2Y;
      public float Screen3X;
      public float Screen3Y;
      public float Display0X;
      public float Display0Y;
      public float Display1X;
      public float Display1Y;
      public float Display2X;
      public float Display2Y;
      public float Display3X;
      public float Display3Y;
      public bool Enable;
      public int Priority;
      public int Target;
      /// <summary>
      /// Starts as an empty SortHeader, not null, so WriteTo emits field 1 even when nothing was
      /// ever set in it.
      /// </summary>
      public Msg.SortHeader Header = new Msg.SortHeader();
      /// <summary>
      /// Repeated float field 17. Values decoded from the stream are appended, so the list is not
      /// limited to any length by this code.
      /// </summary>
      public scg::List<float> Mat = new scg::List<float>();
      /// <summary>
      /// Repeated float field 18, handled in the same way as Mat.
      /// </summary>
      public scg::List<float> Vec4 = new scg::List<float>();

      public CameraInfo() { }
      /// <summary>
      /// Shared static instance; its public fields are mutable like the outer class's.
      /// </summary>
      private static readonly CameraInfo defaultInstance = new CameraInfo();

    /// <summary>
    /// Same CreateInstance/CreateEmpty split as CameraList, with an empty Finish.
    /// </summary>
    public static CameraInfo CreateInstance()
    {
        CameraInfo ret = new CameraInfo();
        ret.Finish();
        return ret;
    }
    public static CameraInfo CreateEmpty()
    {
        return new CameraInfo();
    }

    public static CameraInfo DefaultInstance {
    get {
     return defaultInstance;
    }
  }
      
  public override void Init ()
  {
  }
  public override void Finish ()
  {
  }

        public static CameraInfo ParseFrom(byte[] data)
        {
            var msg = CreateInstance();
            msg.MergeFrom(data);
            return msg;
        }

        public static CameraInfo ParseFrom(System.IO.Stream input)
        {
            var msg = CreateInstance();
            msg.MergeFrom(input);
            return msg;
        }

        public static CameraInfo ParseFrom(pb::CodedInputStream input)
        {
            var msg = CreateInstance();
            msg.MergeFrom(input);
            return msg;
        }

      /// <summary>
      /// Each tag is (field number &lt;&lt; 3) | wire type. Scalar fields overwrite their current
      /// values, so when a field repeats in the stream the last value wins.
      /// </summary>
      public override void MergeFrom (pb::CodedInputStream input)
      { 
          uint tag = 0;

        while (input.ReadTag (ref tag))
        {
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
            // Tag 10 is field 1, length-delimited. ReadMessage is given the existing Header object
            // instead of a new one.
            case 10: {
              input.ReadMessage(Header);
              break;
            }
            // Varint tags use wire type 0. For example, CamType is field 2 and CamNo is field 3: 2
            // << 3 = 16 and 3 << 3 = 24.
            case 16: {
              input.ReadInt32(ref CamType);
              break;
            }
            case 24: {
              input.ReadInt32(ref CamNo);
              break;
            }
            // Fixed 32-bit float tags end in wire type 5. PositionX is field 4: 4 << 3 | 5 = 37.
            // Each later float field adds 8.
            case 37: {
              input.ReadFloat(ref PositionX);
              break;
            }
            case 45: {
              input.ReadFloat(ref PositionY);
              break;
            }
            case 53: {
              input.ReadFloat(ref PositionZ);
              break;
            }
            case 61: {
              input.ReadFloat(ref RotationX);
              break;
            }
            case 69: {
              input.ReadFloat(ref RotationY);
              break;
            }
            case 77: {
              input.ReadFloat(ref RotationZ);
              break;
            }
            case 85: {
              input.ReadFloat(ref TargetX);
              break;
            }
            case 93: {
              input.ReadFloat(ref TargetY);
              break;
            }
            case 101: {
              input.ReadFloat(ref TargetZ);
              break;
            }
            case 109: {
              input.ReadFloat(ref Roll);
              break;
            }
            case 117: {
              input.ReadFloat(ref FovY);
              break;
            }
            case 125: {
              input.ReadFloat(ref NearClip);
              break;
            }
            // From field 16 on, the tag is 128 or more, so its varint takes 2 bytes instead of 1.
            // FarClip's tag is 16 << 3 | 5 = 133.
            case 133: {
              input.ReadFloat(ref FarClip);
              break;
            }
            // Two tags are accepted for field 17. 141 is wire type 5, one float per tag; 138 is
            // wire type 2, a packed run of floats. ReadFloatArray is passed the tag so it can
            // handle either form.
            case 141:
            case 138: {
              if (Mat == null) {
                Mat = new scg::List<float>();
              }
              input.ReadFloatArray(tag, Mat);
              break;
            }
            // Field 18 gets the same pair of tags: 149 for single floats and 146 for a packed run.
            case 149:
            case 146: {
              if (Vec4 == null) {
                Vec4 = new scg::List<float>();
              }
              input.ReadFloatArray(tag, Vec4);
              break;
            }
            case 157: {
              input.ReadFloat(ref Screen0X);
              break;
            }
            case 165: {
              input.ReadFloat(ref Screen0Y);
              break;
            }
            case 173: {
              input.ReadFloat(ref Screen1X);
              break;
            }
            case 181: {
              input.ReadFloat(ref Screen1Y);
              break;
            }
            case 189: {
              input.ReadFloat(ref Screen2X);
              break;
            }
            case 197: {
              input.ReadFloat(ref Screen2Y);
              break;
            }
            case 205: {
              input.ReadFloat(ref Screen3X);
              break;
            }
            case 213: {
              input.ReadFloat(ref Screen3Y);
              break;
            }
            case 221: {
              input.ReadFloat(ref Display0X);
              break;
            }
            case 229: {
              input.ReadFloat(ref Display0Y);
              break;
            }
            case 237: {
              input.ReadFloat(ref Display1X);
              break;
            }
            case 245: {
              input.ReadFloat(ref Display1Y);
              break;
            }
            case 253: {
              input.ReadFloat(ref Display2X);
              break;
            }
            case 261: {
              input.ReadFloat(ref Display2Y);
              break;
            }
            case 269: {
              input.ReadFloat(ref Display3X);
              break;
            }
            case 277: {
              input.ReadFloat(ref Display3Y);
              break;
            }
            // Enable is field 35 as a varint: 35 << 3 = 280. Priority is 288 and Target is 296.
            case 280: {
              input.ReadBool(ref Enable);
              break;
            }
            case 288: {
              input.ReadInt32(ref Priority);
              break;
            }
            case 296: {
              input.ReadInt32(ref Target);
              break;
            }
          }
        }
      }

      /// <summary>
      /// Writes fields in ascending field-number order, 1 to 37. Mat and Vec4, fields 17 and 18,
      /// sit between FarClip and Screen0X.
      /// </summary>
      public override void WriteTo(pb::CodedOutputStream output) {
        // Header is written whenever it is non-null, even when empty, so an unset header still
        // adds its tag and a length byte.
        if (Header != null) {
          output.WriteMessage(1, Header);
        }
        // Scalars equal to their default, 0 or false, are left out. A reader that starts from a
        // new instance gets the same values back.
        if (CamType != 0) {
          output.WriteInt32(2, CamType);
        }
        if (CamNo != 0) {
          output.WriteInt32(3, CamNo);
        }
        // The float test uses == 0, so -0.0 compares equal to 0 and is omitted as well. NaN is not
        // equal to 0, so it is written.
        if (PositionX != 0) {
          output.WriteFloat(4, PositionX);
        }
        if (PositionY != 0) {
          output.WriteFloat(5, PositionY);
        }
        if (PositionZ != 0) {
          output.WriteFloat(6, PositionZ);
        }
        if (RotationX != 0) {
          output.WriteFloat(7, RotationX);
        }
        if (RotationY != 0) {
          output.WriteFloat(8, RotationY);
        }
        if (RotationZ != 0) {
          output.WriteFloat(9, RotationZ);
        }
        if (TargetX != 0) {
          output.WriteFloat(10, TargetX);
        }
        if (TargetY != 0) {
          output.WriteFloat(11, TargetY);
        }
        if (TargetZ != 0) {
          output.WriteFloat(12, TargetZ);
        }
        if (Roll != 0) {
          output.WriteFloat(13, Roll);
        }
        if (FovY != 0) {
          output.WriteFloat(14, FovY);
        }
        if (NearClip != 0) {
          output.WriteFloat(15, NearClip);
        }
        if (FarClip != 0) {
          output.WriteFloat(16, FarClip);
        }
        // Null lists are skipped. How an empty or non-empty list is laid out is left to
        // WriteFloatArray.
        if (Mat != null) {
          output.WriteFloatArray(17, Mat);
        }
        if (Vec4 != null) {
          output.WriteFloatArray(18, Vec4);
        }
        if (Screen0X != 0) {
          output.WriteFloat(19, Screen0X);
        }
        if (Screen0Y != 0) {
          output.WriteFloat(20, Screen0Y);
        }
        if (Screen1X != 0) {
          output.WriteFloat(21, Screen1X);
        }
        if (Screen1Y != 0) {
          output.WriteFloat(22, Screen1Y);
        }
        if (Screen2X != 0) {
          output.WriteFloat(23, Screen2X);
        }
        if (Screen2Y != 0) {
          output.WriteFloat(24, Screen2Y);
        }
        if (Screen3X != 0) {
          output.WriteFloat(25, Screen3X);
        }
        if (Screen3Y != 0) {
          output.WriteFloat(26, Screen3Y);
        }
        if (Display0X != 0) {
          output.WriteFloat(27, Display0X);
        }
        if (Display0Y != 0) {
          output.WriteFloat(28, Display0Y);
        }
        if (Display1X != 0) {
          output.WriteFloat(29, Display1X);
        }
        if (Display1Y != 0) {
          output.WriteFloat(30, Display1Y);
        }
        if (Display2X != 0) {
          output.WriteFloat(31, Display2X);
        }
        if (Display2Y != 0) {
          output.WriteFloat(32, Display2Y);
        }
        if (Display3X != 0) {
          output.WriteFloat(33, Display3X);
        }
        if (Display3Y != 0) {
          output.WriteFloat(34, Display3Y);
        }
        // False is the default and is omitted, the same as zero scalars.
        if (Enable != false) {
          output.WriteBool(35, Enable);
        }
        if (Priority != 0) {
          output.WriteInt32(36, Priority);
        }
        if (Target != 0) {
          output.WriteInt32(37, Target);
        }
      }

        public override int SerializedSize
        {
            get { return CalcSerializedSize(); }
        }

        /// <summary>
        /// Mirrors WriteTo's conditions one for one, so a field added to one method must be added
        /// to the other with the same test. Worked size: PositionX = 1.5 costs 1 tag byte + 4 data
        /// bytes = 5, while Screen0X, field 19, costs 2 + 4 = 6.
        /// </summary>
        int CalcSerializedSize()
      {
        int size = 0;
        if (Header != null) {
          // ComputeMessageSize includes Header's tag and length prefix along with its contents.
          size += pb::CodedOutputStream.ComputeMessageSize(1, Header);
        }
        if (CamType != 0) {
          size += pb::CodedOutputStream.ComputeInt32Size(2, CamType);
        }
        if (CamNo != 0) {
          size += pb::CodedOutputStream.ComputeInt32Size(3, CamNo);
        }
        if (PositionX != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(4, PositionX);
        }
        if (PositionY != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(5, PositionY);
        }
        if (PositionZ != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(6, PositionZ);
        }
        if (RotationX != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(7, RotationX);
        }
        if (RotationY != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(8, RotationY);
        }
        if (RotationZ != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(9, RotationZ);
        }
        if (TargetX != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(10, TargetX);
        }
        if (TargetY != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(11, TargetY);
        }
        if (TargetZ != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(12, TargetZ);
        }
        if (Roll != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(13, Roll);
        }
        if (FovY != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(14, FovY);
        }
        if (NearClip != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(15, NearClip);
        }
        if (FarClip != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(16, FarClip);
        }
        // Counts each element as a separately tagged float: a tag plus 4 bytes. For field 17 the
        // tag is 2 bytes, so three floats add 3 × 6 = 18.
        if (Mat != null) {
          foreach (float element in Mat) {
            size += pb::CodedOutputStream.ComputeFloatSize(17, element);
          }
        }
        if (Vec4 != null) {
          foreach (float element in Vec4) {
            size += pb::CodedOutputStream.ComputeFloatSize(18, element);
          }
        }
        if (Screen0X != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(19, Screen0X);
        }
        if (Screen0Y != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(20, Screen0Y);
        }
        if (Screen1X != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(21, Screen1X);
        }
        if (Screen1Y != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(22, Screen1Y);
        }
        if (Screen2X != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(23, Screen2X);
        }
        if (Screen2Y != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(24, Screen2Y);
        }
        if (Screen3X != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(25, Screen3X);
        }
        if (Screen3Y != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(26, Screen3Y);
        }
        if (Display0X != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(27, Display0X);
        }
        if (Display0Y != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(28, Display0Y);
        }
        if (Display1X != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(29, Display1X);
        }
        if (Display1Y != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(30, Display1Y);
        }
        if (Display2X != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(31, Display2X);
        }
        if (Display2Y != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(32, Display2Y);
        }
        if (Display3X != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(33, Display3X);
        }
        if (Display3Y != 0) {
          size += pb::CodedOutputStream.ComputeFloatSize(34, Display3Y);
        }
        // ComputeBoolSize for field 35 counts a 2-byte tag and a 1-byte value.
        if (Enable != false) {
          size += pb::CodedOutputStream.ComputeBoolSize(35, Enable);
        }
        if (Priority != 0) {
          size += pb::CodedOutputStream.ComputeInt32Size(36, Priority);
        }
        if (Target != 0) {
          size += pb::CodedOutputStream.ComputeInt32Size(37, Target);
        }
          return size;
      }
    }
    #endregion
    }
    
    /// <summary>
    /// Entry point from the IMessageProcessor interface: passes this decoded list to the
    /// CameraManager singleton's ResvMessage.
    /// </summary>
    public void Process()
    {
        CameraManager.Instance.ResvMessage(this);
    }
  }
  #endregion
}

#endregion Designer generated code
