/*
 * Defines protocol buffer messages that are exchanged as raw bytes, and the code that acts on some
 * of them when they arrive. Each class keeps its fields as public members and reads them in
 * MergeFrom by switching on wire tags. WriteTo writes only fields that differ from their default,
 * and CalcSerializedSize repeats the same tests to predict the byte count. ModelList forwards
 * itself to the ModelManager singleton and returns nothing. LoadConfig and LoadEnvConfig instead
 * build and return a response message, filled from game settings, screen information and
 * environment variables.
 */
namespace Msg {

/// <summary>
/// Carries a repeated list of ModelInfo entries plus one integer field. Process passes the whole
/// message on as it arrived and sends no reply.
/// </summary>
public  sealed  class  ModelList  : Google.ProtocolBuffers.Message , IMessageProcessor {

//  Generated from message 'ModelList'
	private static readonly ModelList defaultInstance = new ModelList();
	/// <summary>
	/// This is the factory that every ParseFrom overload and the Models array reader use for new
	/// instances. It runs Finish, which is empty here, so it returns the same thing as CreateEmpty.
	/// </summary>
	public static ModelList CreateInstance() {
		ModelList _message_ = new ModelList();
		_message_.Finish();
		return _message_;
	}
	/// <summary>
	/// Skips Finish; because Finish has no body, the result matches CreateInstance.
	/// </summary>
	public static ModelList CreateEmpty() {
		return new ModelList();
	}
	/// <summary>
	/// Every caller gets this same object. Its fields are public and writable, so a change made
	/// through one caller is seen by all the others.
	/// </summary>
	public static ModelList DefaultInstance {
		get { return defaultInstance; }
	}

	public override void Init() {
	}

	public override void Finish() {
	}

	/// <summary>
	/// Each overload starts from a fresh instance and merges the input into it. Fields missing from
	/// the input therefore keep their initial values: 0 for DummyData and an empty list for Models.
	/// </summary>
	public static ModelList ParseFrom(byte[] data) {
		ModelList _message_ = CreateInstance();
		_message_.MergeFrom(data);
		return _message_;
	}

	public static ModelList ParseFrom(System.IO.Stream input) {
		ModelList _message_ = CreateInstance();
		_message_.MergeFrom(input);
		return _message_;
	}
	public static ModelList ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		ModelList _message_ = CreateInstance();
		_message_.MergeFrom(input);
		return _message_;
	}
	/// <summary>
	/// Field 1, read under tag 8. A value of 0 is never written, and an absent field reads back as
	/// 0.
	/// </summary>
	public int DummyData;
	/// <summary>
	/// Field 2, repeated. It starts as an empty list so that MergeFrom and CalcSerializedSize can
	/// use it without first creating it.
	/// </summary>
	public System.Collections.Generic.List<ModelList.Types.ModelInfo> Models = new System.Collections.Generic.List<ModelList.Types.ModelInfo>();

	/// <summary>
	/// Reads tags until ReadTag reports the end of input. A tag is the field number shifted left by
	/// three bits, ORed with the wire type. For example, 8 is field 1 as a varint, and 18 is (2
	/// &lt;&lt; 3) | 2, which is field 2 as a length-delimited message.
	/// </summary>
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag;
		while (input.ReadTag(out tag)) {
			switch (tag) {
				// The protobuf format does not allow field number 0, so a zero tag means the data
				// is corrupt, and parsing stops with an exception.
				case 0: {
					throw Google.ProtocolBuffers.InvalidProtocolBufferException.InvalidTag();
				}
				// An end-group tag returns control to whoever is parsing an enclosing group. Any
				// other unknown tag is skipped, so extra fields from a sender with a larger schema
				// do not break parsing.
				default: {
					if (Google.ProtocolBuffers.WireFormat.IsEndGroupTag(tag)) {
						return;
					}
					input.SkipField();
					break;
				}
				case 8: {
					input.ReadInt32(ref DummyData);
					break;
				}
				case 18: {
					// Recreates the list if a caller set Models to null, because the array reader
					// needs a list to fill.
					if (Models == null) {
						Models = new System.Collections.Generic.List<ModelList.Types.ModelInfo>();
					}
					// The tag is passed through so the reader can match entries that belong to
					// field 2. Each element is built with ModelInfo.CreateInstance.
					input.ReadMessageArray<ModelList.Types.ModelInfo>(tag, Models, ModelList.Types.ModelInfo.CreateInstance);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Zero values are left out of the output, and a reader then keeps its initial 0, so the value
	/// survives a round trip anyway.
	/// </summary>
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		if (DummyData != 0) {
			output.WriteInt32(1, DummyData);
		}
		if (Models != null) {
			output.WriteMessageArray<ModelList.Types.ModelInfo>(2, Models);
		}
	}

	public override int SerializedSize {
		get { return CalcSerializedSize(); }
	}

	/// <summary>
	/// Must use exactly the same conditions as WriteTo; otherwise a length prefix taken from this
	/// size would not match the bytes actually written. Example: DummyData = 5 costs 1 tag byte
	/// plus 1 varint byte, which is 2.
	/// </summary>
	int CalcSerializedSize() {
		int size = 0;
		if (DummyData != 0) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, DummyData);
		}
		if (Models != null) {
			// Each element adds its own tag and length prefix as well as its body, so the total
			// grows with the number of entries.
			foreach (ModelList.Types.ModelInfo model in Models) {
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(2, model);
			}
		}
		return size;
	}

//  Generated from message 'ModelList.ModelInfo'
	public static class Types {
		/// <summary>
		/// One model entry with fields numbered 1 to 25. Header, Position, Rotation and Scale are
		/// nested messages; the rest are scalars or strings.
		/// </summary>
		public  sealed  class  ModelInfo  : Google.ProtocolBuffers.Message {
			private static readonly ModelInfo defaultInstance = new ModelInfo();
			public static ModelInfo CreateInstance() {
				ModelInfo _message_ = new ModelInfo();
				_message_.Finish();
				return _message_;
			}
			public static ModelInfo CreateEmpty() {
				return new ModelInfo();
			}
			public static ModelInfo DefaultInstance {
				get { return defaultInstance; }
			}

			public override void Init() {
			}

			public override void Finish() {
			}

			public static ModelInfo ParseFrom(byte[] data) {
				ModelInfo _message_ = CreateInstance();
				_message_.MergeFrom(data);
				return _message_;
			}

			public static ModelInfo ParseFrom(System.IO.Stream input) {
				ModelInfo _message_ = CreateInstance();
				_message_.MergeFrom(input);
				return _message_;
			}
			public static ModelInfo ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
				ModelInfo _message_ = CreateInstance();
				_message_.MergeFrom(input);
				return _message_;
			}

			/// <summary>
			/// The nested messages are created up front. ReadMessage can then merge into an
			/// existing object, and WriteTo, which tests only for null, writes them even when they
			/// hold nothing but defaults.
			/// </summary>
			public SortHeader Header = new SortHeader();
			public string SrdPath = "";
			public string FilePath = "";
			public DrsVector3 Position = new DrsVector3();
			public DrsVector3 Rotation = new DrsVector3();
			public DrsVector3 Scale = new DrsVector3();
			public bool Visible;
			public int CameraBit;
			public bool Chara;
			public bool Billboard;
			public int ModelNo;
			public int OffscrColor;
			public bool Object;
			public int ParamColor;
			public int Color;
			public float FadeNormal;
			public bool Concentration;
			public bool Spotlight;
			public float SpotlightCounter;
			public int SpotlightColor;
			public float SpotlightY;
			public float SpotlightScale;
			public int Type;
			public bool Reaction;
			public bool Collision;

			/// <summary>
			/// From field 16 on, the tag is above 127 and needs a two-byte varint. Float fields use
			/// wire type 5 (fixed 32-bit): FadeNormal is (16 &lt;&lt; 3) | 5 = 133, and
			/// SpotlightScale is (22 &lt;&lt; 3) | 5 = 181. Bool and int fields use wire type 0.
			/// </summary>
			public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
				uint tag;
				while (input.ReadTag(out tag)) {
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
						case 10: {
							// Reads into the existing Header object instead of replacing it, so if
							// the tag repeats, the fields of each occurrence are applied over the
							// earlier ones.
							input.ReadMessage(Header);
							break;
						}
						case 18: {
							// For a repeated string tag, the last value read wins.
							input.ReadString(ref SrdPath);
							break;
						}
						case 26: {
							input.ReadString(ref FilePath);
							break;
						}
						case 34: {
							input.ReadMessage(Position);
							break;
						}
						case 42: {
							input.ReadMessage(Rotation);
							break;
						}
						case 50: {
							input.ReadMessage(Scale);
							break;
						}
						case 56: {
							input.ReadBool(ref Visible);
							break;
						}
						case 64: {
							input.ReadInt32(ref CameraBit);
							break;
						}
						case 72: {
							input.ReadBool(ref Chara);
							break;
						}
						case 80: {
							input.ReadBool(ref Billboard);
							break;
						}
						case 88: {
							input.ReadInt32(ref ModelNo);
							break;
						}
						case 96: {
							input.ReadInt32(ref OffscrColor);
							break;
						}
						case 104: {
							input.ReadBool(ref Object);
							break;
						}
						case 112: {
							input.ReadInt32(ref ParamColor);
							break;
						}
						case 120: {
							input.ReadInt32(ref Color);
							break;
						}
						case 133: {
							input.ReadFloat(ref FadeNormal);
							break;
						}
						case 136: {
							input.ReadBool(ref Concentration);
							break;
						}
						case 144: {
							input.ReadBool(ref Spotlight);
							break;
						}
						case 157: {
							input.ReadFloat(ref SpotlightCounter);
							break;
						}
						case 160: {
							input.ReadInt32(ref SpotlightColor);
							break;
						}
						case 173: {
							input.ReadFloat(ref SpotlightY);
							break;
						}
						case 181: {
							input.ReadFloat(ref SpotlightScale);
							break;
						}
						case 184: {
							input.ReadInt32(ref Type);
							break;
						}
						case 192: {
							input.ReadBool(ref Reaction);
							break;
						}
						case 200: {
							input.ReadBool(ref Collision);
							break;
						}
					}
				}
			}
			

			/// <summary>
			/// Writes fields in field-number order. Scalars are skipped when they are 0, false or
			/// the empty string, while the four nested messages are written whenever they are
			/// non-null.
			/// </summary>
			public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
				if (Header != null) {
					output.WriteMessage(1, Header);
				}
				if (SrdPath != "") {
					output.WriteString(2, SrdPath);
				}
				if (FilePath != "") {
					output.WriteString(3, FilePath);
				}
				if (Position != null) {
					output.WriteMessage(4, Position);
				}
				if (Rotation != null) {
					output.WriteMessage(5, Rotation);
				}
				if (Scale != null) {
					output.WriteMessage(6, Scale);
				}
				if (Visible) {
					output.WriteBool(7, Visible);
				}
				if (CameraBit != 0) {
					output.WriteInt32(8, CameraBit);
				}
				if (Chara) {
					output.WriteBool(9, Chara);
				}
				if (Billboard) {
					output.WriteBool(10, Billboard);
				}
				if (ModelNo != 0) {
					output.WriteInt32(11, ModelNo);
				}
				if (OffscrColor != 0) {
					output.WriteInt32(12, OffscrColor);
				}
				if (Object) {
					output.WriteBool(13, Object);
				}
				if (ParamColor != 0) {
					output.WriteInt32(14, ParamColor);
				}
				if (Color != 0) {
					output.WriteInt32(15, Color);
				}
				// -0F compares equal to 0F, so negative zero is left out and reads back as
				// positive zero. NaN compares unequal to 0F, so it is written.
				if (FadeNormal != 0F) {
					output.WriteFloat(16, FadeNormal);
				}
				if (Concentration) {
					output.WriteBool(17, Concentration);
				}
				if (Spotlight) {
					output.WriteBool(18, Spotlight);
				}
				if (SpotlightCounter != 0F) {
					output.WriteFloat(19, SpotlightCounter);
				}
				if (SpotlightColor != 0) {
					output.WriteInt32(20, SpotlightColor);
				}
				if (SpotlightY != 0F) {
					output.WriteFloat(21, SpotlightY);
				}
				if (SpotlightScale != 0F) {
					output.WriteFloat(22, SpotlightScale);
				}
				if (Type != 0) {
					output.WriteInt32(23, Type);
				}
				if (Reaction) {
					output.WriteBool(24, Reaction);
				}
				if (Collision) {
					output.WriteBool(25, Collision);
				}
			}

			public override int SerializedSize {
				get { return CalcSerializedSize(); }
			}

			/// <summary>
			/// Mirrors WriteTo test by test. Example: Visible = true costs 1 tag byte plus 1 value
			/// byte, which is 2. FadeNormal = 0.5 costs 2 tag bytes (tag 133) plus 4 fixed bytes,
			/// which is 6.
			/// </summary>
			int CalcSerializedSize() {
				int size = 0;
				if (Header != null) {
					// A nested message costs its tag, a length prefix and its own serialized size.
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(1, Header);
				}
				if (SrdPath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, SrdPath);
				}
				if (FilePath != "") {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(3, FilePath);
				}
				if (Position != null) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(4, Position);
				}
				if (Rotation != null) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(5, Rotation);
				}
				if (Scale != null) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeMessageSize(6, Scale);
				}
				if (Visible != false) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(7, Visible);
				}
				if (CameraBit != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(8, CameraBit);
				}
				if (Chara != false) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(9, Chara);
				}
				if (Billboard != false) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(10, Billboard);
				}
				if (ModelNo != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(11, ModelNo);
				}
				if (OffscrColor != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(12, OffscrColor);
				}
				if (Object != false) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(13, Object);
				}
				if (ParamColor != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(14, ParamColor);
				}
				if (Color != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(15, Color);
				}
				if (FadeNormal != 0F) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(16, FadeNormal);
				}
				if (Concentration != false) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(17, Concentration);
				}
				if (Spotlight != false) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(18, Spotlight);
				}
				if (SpotlightCounter != 0F) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(19, SpotlightCounter);
				}
				if (SpotlightColor != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(20, SpotlightColor);
				}
				if (SpotlightY != 0F) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(21, SpotlightY);
				}
				if (SpotlightScale != 0F) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeFloatSize(22, SpotlightScale);
				}
				if (Type != 0) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(23, Type);
				}
				if (Reaction != false) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(24, Reaction);
				}
				if (Collision != false) {
					size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(25, Collision);
				}
				return size;
			}
			
		}

	}
	#region  下位メソッド呼び出し記述
	  /// <summary>
	  /// このメッセージの引数が意味するのはモデル一覧情報
	  /// モデルリスト情報取得
	  /// コマンドは存在しない
	  /// </summary>
	  public void Process()
	  {
		  // The message itself is handed to ModelManager, so any change that manager makes to its
		  // fields is visible to whoever still holds this instance.
		  SerializedMonoSingleton<ModelManager>.Instance.ResvMessage(this);
	  }
	  #endregion
}

/// <summary>
/// A request whose Process applies the voice language, collects screen and save-path details, and
/// returns a LoadConfigResponse.
/// </summary>
public  sealed  class  LoadConfig  : Google.ProtocolBuffers.Message , IResponseMessageProcessor {

//  Generated from message 'LoadConfig'
	private static readonly LoadConfig defaultInstance = new LoadConfig();
	public static LoadConfig CreateInstance() {
		LoadConfig _message_ = new LoadConfig();
		_message_.Finish();
		return _message_;
	}
	public static LoadConfig CreateEmpty() {
		return new LoadConfig();
	}
	public static LoadConfig DefaultInstance {
		get { return defaultInstance; }
	}

	public override void Init() {
	}

	public override void Finish() {
	}

	public static LoadConfig ParseFrom(byte[] data) {
		LoadConfig _message_ = CreateInstance();
		_message_.MergeFrom(data);
		return _message_;
	}

	public static LoadConfig ParseFrom(System.IO.Stream input) {
		LoadConfig _message_ = CreateInstance();
		_message_.MergeFrom(input);
		return _message_;
	}
	public static LoadConfig ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		LoadConfig _message_ = CreateInstance();
		_message_.MergeFrom(input);
		return _message_;
	}
	/// <summary>
	/// Field 1, length-delimited (tag 10). Like the other fields here, an empty string is never
	/// written.
	/// </summary>
	public string CommitId = "";
	public string Language = "";
	/// <summary>
	/// Field 3, a varint (tag 24). Process maps it onto AudioSystem.VoiceLang.
	/// </summary>
	public int VoiceLanguage;

	/// <summary>
	/// Tags 10 and 18 are strings for fields 1 and 2; tag 24 is the varint field 3.
	/// </summary>
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag;
		while (input.ReadTag(out tag)) {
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
				case 10: {
					input.ReadString(ref CommitId);
					break;
				}
				case 18: {
					input.ReadString(ref Language);
					break;
				}
				case 24: {
					input.ReadInt32(ref VoiceLanguage);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Writes only non-default values, so a request whose VoiceLanguage is 0 arrives with that
	/// field absent.
	/// </summary>
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		if (CommitId != "") {
			output.WriteString(1, CommitId);
		}
		if (Language != "") {
			output.WriteString(2, Language);
		}
		if (VoiceLanguage != 0) {
			output.WriteInt32(3, VoiceLanguage);
		}
	}

	public override int SerializedSize {
		get { return CalcSerializedSize(); }
	}

	/// <summary>
	/// Example: Language = "en" costs 1 tag byte, 1 length byte and 2 content bytes, which is 4.
	/// </summary>
	int CalcSerializedSize() {
		int size = 0;
		if (CommitId != "") {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, CommitId);
		}
		if (Language != "") {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(2, Language);
		}
		if (VoiceLanguage != 0) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, VoiceLanguage);
		}
		return size;
	}
	  #region  下位メソッド呼び出し記述
	  /// <summary>
	  /// 言語ロード初期化
	  /// LoadConfigコマンド
	  /// </summary>
	  public Google.ProtocolBuffers.Message Process()
	  {
		  // Read once and copied into the response as SaveDataPath.
		  string saveDataPath = UnityEngine.Application.persistentDataPath;
		// Only 0 and 1 are mapped. Any other value leaves AudioSystem.VoiceLang as it was. An
		// absent field parses as 0 and so selects Jp.
		switch (VoiceLanguage)
		{
			case 0:
				AudioSystem.VoiceLang = AudioSystem.VoiceLangs.Jp;
				break;
			case 1:
				AudioSystem.VoiceLang = AudioSystem.VoiceLangs.En;
				break;
		}

		// Both sizes are copied: ScreenWidth and ScreenHeight from the info go to ScreenWidth and
		// ScreenHeight, while its Width and Height go to DeviceScreenWidth and DeviceScreenHeight.
		CamScaler.ResolutionInfo info = CamScaler.CurrentScreenInfo;
        LoadConfigResponse response = new LoadConfigResponse
        {
            IsAlphaVersion = GameSetting.IsAlphaVersion,
            TouchEnabled = GameSetting.TouchEnabled,
            ScreenWidth = info.ScreenWidth,
            ScreenHeight = info.ScreenHeight,
            DeviceScreenWidth = info.Width,
            DeviceScreenHeight = info.Height,
            SaveDataPath = saveDataPath,
		};

		// Called with the same screen size that went into the response, after the response has
		// been built. Whatever it changes does not feed back into the values already copied.
		AppUtil.ReculcScreenOverflow(info.ScreenWidth, info.ScreenHeight);

        // Set after the object initializer, so it reads GameSetting.SaveDataAllOpen after
        // ReculcScreenOverflow has run.
        response.SaveDataFullOpen = GameSetting.SaveDataAllOpen;
        return response;
	  }
	  #endregion
}

/// <summary>
/// The reply to LoadConfig. Process fills its fields, and the serialization methods send
/// non-default values in field-number order.
/// </summary>
public  sealed  class  LoadConfigResponse  : Google.ProtocolBuffers.Message {

//  Generated from message 'LoadConfigResponse'
	private static readonly LoadConfigResponse defaultInstance = new LoadConfigResponse();
	public static LoadConfigResponse CreateInstance() {
		LoadConfigResponse _message_ = new LoadConfigResponse();
		_message_.Finish();
		return _message_;
	}
	public static LoadConfigResponse CreateEmpty() {
		return new LoadConfigResponse();
	}
	public static LoadConfigResponse DefaultInstance {
		get { return defaultInstance; }
	}

	public override void Init() {
	}

	public override void Finish() {
	}

	public static LoadConfigResponse ParseFrom(byte[] data) {
		LoadConfigResponse _message_ = CreateInstance();
		_message_.MergeFrom(data);
		return _message_;
	}

	public static LoadConfigResponse ParseFrom(System.IO.Stream input) {
		LoadConfigResponse _message_ = CreateInstance();
		_message_.MergeFrom(input);
		return _message_;
	}
	public static LoadConfigResponse ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		LoadConfigResponse _message_ = CreateInstance();
		_message_.MergeFrom(input);
		return _message_;
	}
	public bool IsAlphaVersion = false;
	public bool TouchEnabled = false;
	public int ScreenWidth;
	public int ScreenHeight;
	public int DeviceScreenWidth;
	public int DeviceScreenHeight;
	/// <summary>
	/// Declared before SaveDataFullOpen but uses field number 8, while SaveDataFullOpen uses 7.
	/// Wire order follows the field numbers, not the declaration order.
	/// </summary>
	public string SaveDataPath = "";
	public bool SaveDataFullOpen;
	public int TextLang;
	public int VoiceLang;
	public int SafeAreaX;
	public int SafeAreaY;

	/// <summary>
	/// Fields 1 to 12 map to tags 8, 16, 24 and so on, rising by 8. Tag 66 is (8 &lt;&lt; 3) | 2,
	/// the length-delimited SaveDataPath; every other tag here is a varint.
	/// </summary>
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag;
		while (input.ReadTag(out tag)) {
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
				case 8: {
					input.ReadBool(ref IsAlphaVersion);
					break;
				}
				case 16: {
					input.ReadBool(ref TouchEnabled);
					break;
				}
				case 24: {
					input.ReadInt32(ref ScreenWidth);
					break;
				}
				case 32: {
					input.ReadInt32(ref ScreenHeight);
					break;
				}
				case 40: {
					input.ReadInt32(ref DeviceScreenWidth);
					break;
				}
				case 48: {
					input.ReadInt32(ref DeviceScreenHeight);
					break;
				}
				case 56: {
					input.ReadBool(ref SaveDataFullOpen);
					break;
				}
				case 66: {
					input.ReadString(ref SaveDataPath);
					break;
				}
				case 72: {
						input.ReadInt32(ref TextLang);
						break;
				}
				case 80: {
						input.ReadInt32(ref VoiceLang);
						break;
				}
				case 88: {
						input.ReadInt32(ref SafeAreaX);
						break;
				}
				case 96: {
						input.ReadInt32(ref SafeAreaY);
						break;
				}
			}
		}
	}
	

	/// <summary>
	/// SaveDataFullOpen (field 7) is written before SaveDataPath (field 8), matching the tag order
	/// in MergeFrom.
	/// </summary>
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		if (IsAlphaVersion != false) {
			output.WriteBool(1, IsAlphaVersion);
		}
		if (TouchEnabled != false) {
			output.WriteBool(2, TouchEnabled);
		}
		if (ScreenWidth != 0) {
			output.WriteInt32(3, ScreenWidth);
		}
		if (ScreenHeight != 0) {
			output.WriteInt32(4, ScreenHeight);
		}
		if (DeviceScreenWidth != 0) {
			output.WriteInt32(5, DeviceScreenWidth);
		}
		if (DeviceScreenHeight != 0) {
			output.WriteInt32(6, DeviceScreenHeight);
		}
		if (SaveDataFullOpen != false) {
			output.WriteBool(7, SaveDataFullOpen);
		}
		if (SaveDataPath != "") {
			output.WriteString(8, SaveDataPath);
		}
		if (TextLang != 0) {
			output.WriteInt32(9, TextLang);
		}
		if (VoiceLang != 0) {
			output.WriteInt32(10, VoiceLang);
		}
		if (SafeAreaX != 0) {
			output.WriteInt32(11, SafeAreaX);
		}
		if (SafeAreaY != 0) {
			output.WriteInt32(12, SafeAreaY);
		}
	}

	public override int SerializedSize {
		get { return CalcSerializedSize(); }
	}

	/// <summary>
	/// Example: ScreenWidth = 1920 costs 1 tag byte plus 2 varint bytes, since 1920 lies between
	/// 128 and 16383, which is 3. A negative int32 costs 10 varint bytes under standard protobuf
	/// encoding.
	/// </summary>
	int CalcSerializedSize() {
		int size = 0;
		if (IsAlphaVersion != false) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(1, IsAlphaVersion);
		}
		if (TouchEnabled != false) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, TouchEnabled);
		}
		if (ScreenWidth != 0) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(3, ScreenWidth);
		}
		if (ScreenHeight != 0) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(4, ScreenHeight);
		}
		if (DeviceScreenWidth != 0) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(5, DeviceScreenWidth);
		}
		if (DeviceScreenHeight != 0) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(6, DeviceScreenHeight);
		}
		if (SaveDataFullOpen != false) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(7, SaveDataFullOpen);
		}
		if (SaveDataPath != "") {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(8, SaveDataPath);
		}
		if (TextLang != 0)
		{
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(9, TextLang);
		}
		if (VoiceLang != 0)
		{
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(10, VoiceLang);
		}
		if (SafeAreaX != 0)
		{
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(11, SafeAreaX);
		}
		if (SafeAreaY != 0)
		{
				size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(12, SafeAreaY);
		}
		return size;
	}
	
}

/// <summary>
/// A request whose Process chooses a host data directory from settings and environment variables,
/// and reports it in a LoadEnvConfigResponse.
/// </summary>
public  sealed  class  LoadEnvConfig  : Google.ProtocolBuffers.Message , IResponseMessageProcessor {

//  Generated from message 'LoadEnvConfig'
	private static readonly LoadEnvConfig defaultInstance = new LoadEnvConfig();
	public static LoadEnvConfig CreateInstance() {
		LoadEnvConfig _message_ = new LoadEnvConfig();
		_message_.Finish();
		return _message_;
	}
	public static LoadEnvConfig CreateEmpty() {
		return new LoadEnvConfig();
	}
	public static LoadEnvConfig DefaultInstance {
		get { return defaultInstance; }
	}

	public override void Init() {
	}

	public override void Finish() {
	}

	public static LoadEnvConfig ParseFrom(byte[] data) {
		LoadEnvConfig _message_ = CreateInstance();
		_message_.MergeFrom(data);
		return _message_;
	}

	public static LoadEnvConfig ParseFrom(System.IO.Stream input) {
		LoadEnvConfig _message_ = CreateInstance();
		_message_.MergeFrom(input);
		return _message_;
	}
	public static LoadEnvConfig ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		LoadEnvConfig _message_ = CreateInstance();
		_message_.MergeFrom(input);
		return _message_;
	}
	public int HostPathRequest;
	public bool EnableLoadDirect;
	public bool UseNativeDataFromLocal;

	/// <summary>
	/// Tag 8 is field 1 as a varint; tags 16 and 24 are the bool fields 2 and 3.
	/// </summary>
	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag;
		while (input.ReadTag(out tag)) {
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
				case 8: {
					input.ReadInt32(ref HostPathRequest);
					break;
				}
				case 16: {
					input.ReadBool(ref EnableLoadDirect);
					break;
				}
				case 24: {
					input.ReadBool(ref UseNativeDataFromLocal);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Same rule as the other messages: a 0 or false value is left out, and the reader's default
	/// fills it in.
	/// </summary>
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		if (HostPathRequest != 0) {
			output.WriteInt32(1, HostPathRequest);
		}
		if (EnableLoadDirect != false) {
			output.WriteBool(2, EnableLoadDirect);
		}
		if (UseNativeDataFromLocal != false) {
			output.WriteBool(3, UseNativeDataFromLocal);
		}
	}

	public override int SerializedSize {
		get { return CalcSerializedSize(); }
	}

	/// <summary>
	/// Example: HostPathRequest = 1 together with both bools true costs 2 + 2 + 2 bytes, which is
	/// 6.
	/// </summary>
	int CalcSerializedSize() {
		int size = 0;
		if (HostPathRequest != 0) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeInt32Size(1, HostPathRequest);
		}
		if (EnableLoadDirect != false) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, EnableLoadDirect);
		}
		if (UseNativeDataFromLocal != false) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(3, UseNativeDataFromLocal);
		}
		return size;
	}
	#region  下位メソッド呼び出し記述
	  /// <summary>
	  /// 環境パス設定取得
	  /// LoadEnvConfigコマンド
	  /// </summary>
	  public Google.ProtocolBuffers.Message Process()
	  {
		var rfs = RogueFileSystem.Instance;
		// The default directory, used unless one of the two settings below replaces it.
		string commandLineHostDir = System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "");
		if (GameSetting.UseNativeDataFromLocal)
		{
		  // If the variable is not set, Path.Combine receives null and throws
		  // ArgumentNullException. It is read from the process environment: the user-level store
		  // exists only on Windows, and elsewhere reads as unset.
		  commandLineHostDir = System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("V3OUT"), "project");
		}
		// Tested after the UseNativeDataFromLocal branch, so when both settings are on, this path
		// wins. Its environment variable follows the same null rule.
		if (GameSetting.UseNativeDataFromLite)
		{
		  // Path.Combine does not resolve the ".." segment, so the path passed on still contains
		  // it.
		  commandLineHostDir = System.IO.Path.Combine(System.Environment.GetEnvironmentVariable("DANGAN3_ROOT"), "../Data/Static/drv3_data");
		}
		// Logs the final choice, after both overrides have had their chance.
		UnityEngine.Debug.Log("Send Unity Host Env Path: " + commandLineHostDir);
		LoadEnvConfigResponse response = new LoadEnvConfigResponse();
		response.HostPath = commandLineHostDir;
		// Taken from ResourceCache, whereas the next field is taken from GameSetting.
		response.EnableLoadDirect = ResourceCache.EnableLoadDirect;
		response.UseNativeDataFromLocal = GameSetting.UseNativeDataFromLocal;
		return response;
	  }
	  #endregion
}

/// <summary>
/// The reply to LoadEnvConfig, carrying the chosen host path and two flags.
/// </summary>
public  sealed  class  LoadEnvConfigResponse  : Google.ProtocolBuffers.Message {

//  Generated from message 'LoadEnvConfigResponse'
	private static readonly LoadEnvConfigResponse defaultInstance = new LoadEnvConfigResponse();
	public static LoadEnvConfigResponse CreateInstance() {
		LoadEnvConfigResponse _message_ = new LoadEnvConfigResponse();
		_message_.Finish();
		return _message_;
	}
	public static LoadEnvConfigResponse CreateEmpty() {
		return new LoadEnvConfigResponse();
	}
	public static LoadEnvConfigResponse DefaultInstance {
		get { return defaultInstance; }
	}

	public override void Init() {
	}

	public override void Finish() {
	}

	public static LoadEnvConfigResponse ParseFrom(byte[] data) {
		LoadEnvConfigResponse _message_ = CreateInstance();
		_message_.MergeFrom(data);
		return _message_;
	}

	public static LoadEnvConfigResponse ParseFrom(System.IO.Stream input) {
		LoadEnvConfigResponse _message_ = CreateInstance();
		_message_.MergeFrom(input);
		return _message_;
	}
	public static LoadEnvConfigResponse ParseFrom(Google.ProtocolBuffers.CodedInputStream input) {
		LoadEnvConfigResponse _message_ = CreateInstance();
		_message_.MergeFrom(input);
		return _message_;
	}
	public string HostPath = "";
	public bool EnableLoadDirect = false;
	public bool UseNativeDataFromLocal = false;

	public override void MergeFrom(Google.ProtocolBuffers.CodedInputStream input) {
		uint tag;
		while (input.ReadTag(out tag)) {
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
				// Tag 10 is field 1, length-delimited; tags 16 and 24 are varint bools.
				case 10: {
					input.ReadString(ref HostPath);
					break;
				}
				case 16: {
					input.ReadBool(ref EnableLoadDirect);
					break;
				}
				case 24: {
					input.ReadBool(ref UseNativeDataFromLocal);
					break;
				}
			}
		}
	}
	

	/// <summary>
	/// An empty HostPath is not written, and the reader then keeps its own initial empty string.
	/// </summary>
	public override void WriteTo(Google.ProtocolBuffers.CodedOutputStream output) {
		if (HostPath != "") {
			output.WriteString(1, HostPath);
		}
		if (EnableLoadDirect != false) {
			output.WriteBool(2, EnableLoadDirect);
		}
		if (UseNativeDataFromLocal != false) {
			output.WriteBool(3, UseNativeDataFromLocal);
		}
	}

	public override int SerializedSize {
		get { return CalcSerializedSize(); }
	}

	/// <summary>
	/// Example: HostPath "abc" costs 1 tag byte, 1 length byte and 3 content bytes, which is 5.
	/// </summary>
	int CalcSerializedSize() {
		int size = 0;
		if (HostPath != "") {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeStringSize(1, HostPath);
		}
		if (EnableLoadDirect != false) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(2, EnableLoadDirect);
		}
		if (UseNativeDataFromLocal != false) {
			size += Google.ProtocolBuffers.CodedOutputStream.ComputeBoolSize(3, UseNativeDataFromLocal);
		}
		return size;
	}
	
}

}
