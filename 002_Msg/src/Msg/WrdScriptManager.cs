/*
 * Holds a serializable snapshot of a script manager as protobuf fields 1 to 22: an activity flag,
 * Techou and help flags, the Mode enum, chapter, scene and map indices, a script name, and nine
 * nested messages. WriteTo emits scalars only when they differ from false, zero, the first enum
 * member or an empty string. It emits each nested message whenever its field is non-null, and
 * CalcSerializedSize applies the same tests so that size and output agree. MergeFrom dispatches on
 * wire tags and fills the nested messages in place.
 */
using Google.ProtocolBuffers;
using pb = global::Google.ProtocolBuffers;
using System.IO;

namespace Msg {
	///<summary>
	///プロトコル定義ファイル
	///スクリプトマネージャー
	///</summary>
  public sealed class WrdScriptManager : pb::Message {
    public static class Types {
            /// <summary>
            /// Serialized by int value; WrdScriptNon (0) is the default and is not written, and
            /// renumbering members changes what stored data means.
            /// </summary>
            public enum Mode {
              WrdScriptNon = 0,
              WrdScriptTansaku = 1,
              WrdScriptSaiban = 2,
              WrdScriptAinori = 3,
              WrdScriptVr = 4,
              WrdScriptGallery = 5,
              WrdScriptEnd = 6,
            }
            /// <summary>
            /// EWrdTechouClose (0) is the default and is not written; IsTechouOpen tests for
            /// EWrdTechouOpen.
            /// </summary>
            public enum TechouMode
            {
              EWrdTechouClose =0,
              EWrdTechouOpen =1,
            }
          }

            /// <summary>
            /// A plain stored flag, written as field 1 only when true; unlike IsActive on
            /// SaibanGiron and TrialMessage, it is not derived from Mode.
            /// </summary>
            public bool IsActive;
      /// <summary>
      /// Nested messages are created with the object. MergeFrom passes each reference without ref,
      /// so parsed data fills the existing object; setting a field to null removes it from WriteTo
      /// and CalcSerializedSize.
      /// </summary>
      public ScriptSystemData ScSysData = new ScriptSystemData();
      public TrialFlashManager TrialFlashManager = new TrialFlashManager();
      /// <summary>
      /// Its own WriteTo writes three nested messages whenever they are non-null, so while they
      /// are, this field is never empty on the wire.
      /// </summary>
      public TansakuFlashManager TansakuFlashManager = new TansakuFlashManager();
      public bool CanOpenTechou;
      public WrdScriptManager.Types.TechouMode TechouMode;
      public bool TechouKotodamaFlg;
      public bool HelpFlashOpen;
      public WrdScriptManager.Types.Mode Mode;
      public WrdScriptTrial WrdScriptTrial = new WrdScriptTrial();
      public TechouFlashManager TechouFlashManager = new TechouFlashManager();
      public bool IsSaiharaHat;
      public BackLogFlashManager BacklogFlashManager = new BackLogFlashManager();
      public bool UiDrawOffFlag;
      public TutorialFlashManager TutorialFlashManager = new TutorialFlashManager();
      public HelpManager HelpManager = new HelpManager();
      public WrdScriptAdv WrdScriptAdv = new WrdScriptAdv();
      /// <summary>
      /// Chapter, Scene, Map and Grandmap are written as int32 fields 18 to 21 only when non-zero,
      /// so an absent index reads back as 0 in a new instance.
      /// </summary>
      public int Chapter;
      public int Scene;
      public int Map;
      public int Grandmap;
      /// <summary>
      /// Starts as an empty string, which is not written; a parsed message without field 22 leaves
      /// it empty.
      /// </summary>
      public string ScriptName = "";
      #region Static Constructors
      /// <summary> Constructs a new WrdScriptManager instance, initialized with the default values </summary>
      public static WrdScriptManager CreateInstance()
      {
          // Finish is empty, so this returns the same object as CreateEmpty.
          WrdScriptManager message = new WrdScriptManager();
          message.Finish();
          return message;
      }
      public static WrdScriptManager CreateEmpty()
      {
          return new WrdScriptManager();
      }
      #endregion

      #region Static Fields
      /// <summary>
      /// One shared object with public fields and nested objects; any change made through
      /// DefaultInstance is seen by every reader of it.
      /// </summary>
      private static readonly WrdScriptManager defaultInstance = new WrdScriptManager();
      /// <summary> The default instance of WrdScriptManager </summary>
      public static WrdScriptManager DefaultInstance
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

    /// <summary>
    /// Each overload merges into a new default instance, so empty input yields IsActive false, Mode
    /// WrdScriptNon and all indices 0.
    /// </summary>
    public static WrdScriptManager ParseFrom( byte[] data )
    {
        WrdScriptManager result = CreateInstance();
        result.MergeFrom(data);
        return result;
    }

    public static WrdScriptManager ParseFrom( System.IO.Stream input )
    {
        WrdScriptManager result = CreateInstance();
        result.MergeFrom(input);
        return result;
    }

    public static WrdScriptManager ParseFrom( pb::CodedInputStream input )
    {
        WrdScriptManager result = CreateInstance();
        result.MergeFrom(input);
        return result;
    }

    #region MergeFromCodedInputStream
    /// <summary>
    /// Tags are the field number &lt;&lt; 3 | wire type. Varint fields use type 0 (8 is field 1,
    /// 144 is field 18); nested messages and the string use type 2 (18 is field 2, 178 = 22
    /// &lt;&lt; 3 | 2 is ScriptName). Fields 16 and up have tags of 128 or more, so each tag takes
    /// two varint bytes.
    /// </summary>
    public override void MergeFrom(pb::CodedInputStream input)
    {
        uint tag;
        while (input.ReadTag(out tag)) {
            switch (tag) {
                // A zero tag is invalid protobuf and aborts the merge; fields and nested messages
                // read before it stay set.
                case 0:
                    { 
                        throw pb::InvalidProtocolBufferException.InvalidTag();
                    }
                default:
                    {
                        // An end-group tag ends this message when it is embedded as a group; any
                        // other tag is skipped and not stored, so re-serializing drops it.
                        if (pb::WireFormat.IsEndGroupTag(tag))
                        {
                            return;
                        }
                        input.SkipField();
                        break;
                    }
                //  プレイ中か？
                case 8:
                    {
                        input.ReadBool (ref IsActive);
                        break;
                    }
                //  スクリプトシステムデータ
                case 18:
                    {
                        // Fills the existing ScSysData object; the field itself is not reassigned
                        // here.
                        input.ReadMessage (ScSysData);
                        break;
                    }
                //  トライアルフラッシュマネージャー
                case 26:
                    {
                        input.ReadMessage (TrialFlashManager);
                        break;
                    }
                //  探索フラッシュマネージャー
                case 34:
                    {
                        input.ReadMessage (TansakuFlashManager);
                        break;
                    }
                //  手帳が開けるか
                case 40:
                    {
                        input.ReadBool (ref CanOpenTechou);
                        break;
                    }
                //  手帳モード
                case 48:
                    {
                        input.ReadEnum (ref TechouMode);
                        break;
                    }
                //  手帳言霊フラグ
                case 56:
                    {
                        input.ReadBool (ref TechouKotodamaFlg);
                        break;
                    }
                //  ヘルプフラッシュオープン
                case 64:
                    {
                        input.ReadBool (ref HelpFlashOpen);
                        break;
                    }
                //  モード
                case 72:
                    {
                        input.ReadEnum (ref Mode);
                        break;
                    }
                //  トライアルスクリプト
                case 82:
                    {
                        input.ReadMessage (WrdScriptTrial);
                        break;
                    }
                //  手帳フラッシュマネージャー
                case 90:
                    {
                        input.ReadMessage (TechouFlashManager);
                        break;
                    }
                //  帽子の有無
                case 96:
                    {
                        input.ReadBool (ref IsSaiharaHat);
                        break;
                    }
                //  BackLogシステム
                case 106:
                    {
                        input.ReadMessage (BacklogFlashManager);
                        break;
                    }
                //  UI表示をオフにする
                case 112:
                    {
                        input.ReadBool (ref UiDrawOffFlag);
                        break;
                    }
                //  チュートリアルフラッシュマネージャー
                case 122:
                    {
                        input.ReadMessage (TutorialFlashManager);
                        break;
                    }
                //  ヘルプマネージャー
                case 130:
                    {
                        input.ReadMessage (HelpManager);
                        break;
                    }
                //  ADVスクリプト
                case 138:
                    {
                        input.ReadMessage (WrdScriptAdv);
                        break;
                    }
                //  章
                case 144:
                    {
                        input.ReadInt32( ref Chapter);
                        break;
                    }
                //  話
                case 152:
                    {
                        input.ReadInt32( ref Scene);
                        break;
                    }
                //  マップIndex
                case 160:
                    {
                        input.ReadInt32( ref Map);
                        break;
                    }
                //  グランドマップIndex
                case 168:
                    {
                        input.ReadInt32( ref Grandmap);
                        break;
                    }
                //  ScriptName
                case 178:
                    {
                        input.ReadString( ref ScriptName);
                        break;
                    }
            }
        }
    }
    #endregion
    #region WriteToCodedOutputStream
    /// <summary>
    /// Writes in field-number order, 1 to 22. Example: a new object with only Chapter = 3 writes
    /// the nine non-null nested messages plus tag 144 and value 3, while every false, zero and
    /// default-enum scalar is skipped.
    /// </summary>
    public override void WriteTo(pb::CodedOutputStream output)
    {
      if (IsActive) {
          output.WriteBool(1, IsActive);
      }
      // Nested messages get only a null check, so each is written even when it carries no data.
      if (ScSysData != null) output.WriteMessage(2, ScSysData);
      if (TrialFlashManager != null) output.WriteMessage(3, TrialFlashManager);
      if (TansakuFlashManager != null) output.WriteMessage(4, TansakuFlashManager);
      if (CanOpenTechou) {
          output.WriteBool(5, CanOpenTechou);
      }
      if (TechouMode != global::Msg.WrdScriptManager.Types.TechouMode.EWrdTechouClose) {
          output.WriteEnum(6, (int) TechouMode, TechouMode);
      }
      if (TechouKotodamaFlg) {
          output.WriteBool(7, TechouKotodamaFlg);
      }
      if (HelpFlashOpen) {
          output.WriteBool(8, HelpFlashOpen);
      }
      if (Mode != global::Msg.WrdScriptManager.Types.Mode.WrdScriptNon) {
          output.WriteEnum(9, (int) Mode, Mode);
      }
      if (WrdScriptTrial != null) output.WriteMessage(10, WrdScriptTrial);
      if (TechouFlashManager != null) output.WriteMessage(11, TechouFlashManager);
      if (IsSaiharaHat) {
          output.WriteBool(12, IsSaiharaHat);
      }
      if (BacklogFlashManager != null) output.WriteMessage(13, BacklogFlashManager);
      if (UiDrawOffFlag) {
          output.WriteBool(14, UiDrawOffFlag);
      }
      if (TutorialFlashManager != null) output.WriteMessage(15, TutorialFlashManager);
      if (HelpManager != null) output.WriteMessage(16, HelpManager);
      if (WrdScriptAdv != null) output.WriteMessage(17, WrdScriptAdv);
      if (Chapter != 0) {
          output.WriteInt32(18, Chapter);
      }
      if (Scene != 0) {
          output.WriteInt32(19, Scene);
      }
      if (Map != 0) {
          output.WriteInt32(20, Map);
      }
      if (Grandmap != 0) {
          output.WriteInt32(21, Grandmap);
      }
      // Only the empty default is skipped; any other name is written as a length-delimited UTF-8
      // string.
      if (ScriptName != "") {
          output.WriteString(22, ScriptName);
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
    /// Each test copies the one in WriteTo, so keep them in step when adding or changing a field.
    /// Worked case: Chapter = 3 adds ComputeInt32Size(18, 3), which is 2 tag bytes plus 1 value
    /// byte, so 3.
    /// </summary>
    private int CalcSerializedSize() {
        int size = 0;
            if (IsActive) {
                size += pb::CodedOutputStream.ComputeBoolSize(1, IsActive);
            }
            if (ScSysData != null) size += pb::CodedOutputStream.ComputeMessageSize(2, ScSysData);
            if (TrialFlashManager != null) size += pb::CodedOutputStream.ComputeMessageSize(3, TrialFlashManager);
            if (TansakuFlashManager != null) size += pb::CodedOutputStream.ComputeMessageSize(4, TansakuFlashManager);
            if (CanOpenTechou) {
                size += pb::CodedOutputStream.ComputeBoolSize(5, CanOpenTechou);
            }
            if (TechouMode != global::Msg.WrdScriptManager.Types.TechouMode.EWrdTechouClose) {
                size += pb::CodedOutputStream.ComputeEnumSize(6, (int) TechouMode);
            }
            if (TechouKotodamaFlg) {
                size += pb::CodedOutputStream.ComputeBoolSize(7, TechouKotodamaFlg);
            }
            if (HelpFlashOpen) {
                size += pb::CodedOutputStream.ComputeBoolSize(8, HelpFlashOpen);
            }
            if (Mode != global::Msg.WrdScriptManager.Types.Mode.WrdScriptNon) {
                size += pb::CodedOutputStream.ComputeEnumSize(9, (int) Mode);
            }
            if (WrdScriptTrial != null) size += pb::CodedOutputStream.ComputeMessageSize(10, WrdScriptTrial);
            if (TechouFlashManager != null) size += pb::CodedOutputStream.ComputeMessageSize(11, TechouFlashManager);
            if (IsSaiharaHat) {
                size += pb::CodedOutputStream.ComputeBoolSize(12, IsSaiharaHat);
            }
            if (BacklogFlashManager != null) size += pb::CodedOutputStream.ComputeMessageSize(13, BacklogFlashManager);
            if (UiDrawOffFlag) {
                size += pb::CodedOutputStream.ComputeBoolSize(14, UiDrawOffFlag);
            }
            if (TutorialFlashManager != null) size += pb::CodedOutputStream.ComputeMessageSize(15, TutorialFlashManager);
            if (HelpManager != null) size += pb::CodedOutputStream.ComputeMessageSize(16, HelpManager);
            if (WrdScriptAdv != null) size += pb::CodedOutputStream.ComputeMessageSize(17, WrdScriptAdv);
            if (Chapter != 0) {
                size += pb::CodedOutputStream.ComputeInt32Size(18, Chapter);
            }
            if (Scene != 0) {
                size += pb::CodedOutputStream.ComputeInt32Size(19, Scene);
            }
            if (Map != 0) {
                size += pb::CodedOutputStream.ComputeInt32Size(20, Map);
            }
            if (Grandmap != 0) {
                size += pb::CodedOutputStream.ComputeInt32Size(21, Grandmap);
            }
            if (ScriptName != "") {
                size += pb::CodedOutputStream.ComputeStringSize(22, ScriptName);
            }
          return size;
      }
    #endregion
    /// <summary>
    /// True only for EWrdTechouOpen; it reads the stored TechouMode and does not consult
    /// CanOpenTechou.
    /// </summary>
    public bool IsTechouOpen {
      get { return TechouMode == global::Msg.WrdScriptManager.Types.TechouMode.EWrdTechouOpen; }
    }
  }

}
