/*
 * Bundles three nested flash-manager messages with a TansakuMode selector and serializes them as
 * protobuf fields 1 to 4. The nested managers are allocated with the object and are written
 * whenever non-null, so even a default object writes three nested messages. TansakuMode is written
 * only when it differs from TansakuModeAdv. MergeFrom reads each nested message into the object
 * already held in its field rather than creating a new one.
 */
using Google.ProtocolBuffers;
using pb = global::Google.ProtocolBuffers;
using System.IO;

namespace Msg {
  public sealed class TansakuFlashManager : pb::Message {
    public static class Types {
            /// <summary>
            /// Written as int values; TansakuModeAdv (0) is the default and is never written, so
            /// member numbers must stay fixed.
            /// </summary>
            public enum TansakuMode {
              TansakuModeAdv =0,
              TansakuModeAinori =1,
              TansakuModeVr =2,
              TansakuModeGallery =3,
              TansakuModeMax =4,
            }
          }

      /// <summary>
      /// Created with the object. MergeFrom passes each of these three references without ref, so
      /// parsed data goes into the existing object and the field itself is never reassigned; a null
      /// field is skipped by WriteTo and CalcSerializedSize.
      /// </summary>
      public AdvFlashManager AdvFlashManager = new AdvFlashManager();
      public AinoriFlashManager AinoriFlashManager = new AinoriFlashManager();
      public VrFlashManager VrFlashManager = new VrFlashManager();
      public TansakuFlashManager.Types.TansakuMode TansakuMode;
      /// <summary>
      /// True only for TansakuModeVr (2); VrFlashManager is still kept and written in every mode.
      /// </summary>
      public bool IsVr
    {
      get { return TansakuMode == TansakuFlashManager.Types.TansakuMode.TansakuModeVr; }
    }

      #region Static Constructors
      /// <summary> Constructs a new TansakuFlashManager instance, initialized with the default values </summary>
      public static TansakuFlashManager CreateInstance()
      {
          // Finish is empty, so this returns the same object as CreateEmpty.
          TansakuFlashManager message = new TansakuFlashManager();
          message.Finish();
          return message;
      }
      public static TansakuFlashManager CreateEmpty()
      {
          return new TansakuFlashManager();
      }
      #endregion

      #region Static Fields
      /// <summary>
      /// One shared object whose fields are public, so a change made through DefaultInstance is
      /// seen by every reader of it.
      /// </summary>
      private static readonly TansakuFlashManager defaultInstance = new TansakuFlashManager();
      /// <summary> The default instance of TansakuFlashManager </summary>
      public static TansakuFlashManager DefaultInstance
      {
          get { return defaultInstance; }
      }
    
    #endregion

    #region Initialising and Finishing
    public override void Init()
    {
    }

    public override void Finish()
    {
              
    }


    #endregion

    public static TansakuFlashManager ParseFrom( byte[] data )
    {
        TansakuFlashManager result = CreateInstance();
        result.MergeFrom(data);
        return result;
    }

    public static TansakuFlashManager ParseFrom( System.IO.Stream input )
    {
        TansakuFlashManager result = CreateInstance();
        result.MergeFrom(input);
        return result;
    }

    public static TansakuFlashManager ParseFrom( pb::CodedInputStream input )
    {
        TansakuFlashManager result = CreateInstance();
        result.MergeFrom(input);
        return result;
    }

    #region MergeFromCodedInputStream
    /// <summary>
    /// Tags 10, 18 and 26 are fields 1 to 3 with wire type 2, length-delimited (18 = 2 &lt;&lt; 3 |
    /// 2); tag 32 is field 4 as a varint. A zero tag throws, and unknown tags are skipped and not
    /// kept.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input)
    {
        uint tag;
        while (input.ReadTag(out tag)) {
            switch (tag) {
                case 0:
                    { 
                        throw pb::InvalidProtocolBufferException.InvalidTag();
                    }
                default:
                    {
                        if (pb::WireFormat.IsEndGroupTag(tag))
                        {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
                //  TansakuModeアドベンチャー
                case 10:
                    {
                        input.ReadMessage (AdvFlashManager);
                        break;
                    }
                //  TansakuModeアイノリ
                case 18:
                    {
                        input.ReadMessage (AinoriFlashManager);
                        break;
                    }
                //  TansakuModeVR
                case 26:
                    {
                        input.ReadMessage (VrFlashManager);
                        break;
                    }
                case 32:
                    {
                        input.ReadEnum (ref TansakuMode);
                        break;
                    }
            }
        }
    }
    #endregion
    #region WriteToCodedOutputStream
    public override void WriteTo(pb::CodedOutputStream output)
    {
      // Nested messages get only a null check, so each non-null one is written even when empty, as
      // its tag plus a zero length.
      if (AdvFlashManager != null) output.WriteMessage(1, AdvFlashManager);
      if (AinoriFlashManager != null) output.WriteMessage(2, AinoriFlashManager);
      if (VrFlashManager != null) output.WriteMessage(3, VrFlashManager);
      if (TansakuMode != global::Msg.TansakuFlashManager.Types.TansakuMode.TansakuModeAdv) {
          output.WriteEnum(4, (int) TansakuMode, TansakuMode);
      }
    }
    #endregion

    #region Size and hash
    public override int SerializedSize{
        get
        {
            return CalcSerializedSize();
        }
    }

    /// <summary>
    /// Same tests as WriteTo. If each nested message has size 0, each still costs 2 bytes for its
    /// tag and length, so the total is 6; TansakuModeAdv adds nothing.
    /// </summary>
    private int CalcSerializedSize() {
        int size = 0;
            if (AdvFlashManager != null) size += pb::CodedOutputStream.ComputeMessageSize(1, AdvFlashManager);
            if (AinoriFlashManager != null) size += pb::CodedOutputStream.ComputeMessageSize(2, AinoriFlashManager);
            if (VrFlashManager != null) size += pb::CodedOutputStream.ComputeMessageSize(3, VrFlashManager);
            if (TansakuMode != global::Msg.TansakuFlashManager.Types.TansakuMode.TansakuModeAdv) {
                size += pb::CodedOutputStream.ComputeEnumSize(4, (int) TansakuMode);
            }
          return size;
      }
    #endregion
  }

}
