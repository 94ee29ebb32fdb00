/*
 * Holds a card scene's state as a protocol buffer message: an enum mode plus three nested
 * sub-messages. It converts that state to and from the wire format. Parsing starts from
 * CreateInstance, then MergeFrom dispatches on each tag. MergeFrom reads field 1 as an enum and
 * fields 2 to 4 into the nested objects the fields already hold. WriteTo and CalcSerializedSize
 * walk the same fields under the same conditions, so the reported size matches the bytes written.
 * IsActive reports whether the mode has left its zero value.
 */
#pragma warning disable 1591

using pb = Google.ProtocolBuffers;

namespace Msg
{
	public sealed class CarddessSceneMain : pb::Message, IStateMachineProto
	{

		public CarddessSceneMain() { }

		/// <summary>
		/// Finish has an empty body here, so the result is in the same state as one from
		/// CreateEmpty.
		/// </summary>
		public static CarddessSceneMain CreateInstance()
		{
			CarddessSceneMain result = new CarddessSceneMain();
			result.Finish();
			return result;
		}

		public static CarddessSceneMain CreateEmpty()
		{
			return new CarddessSceneMain();
		}

		public static CarddessSceneMain DefaultInstance
		{
			// A single static instance shared by every caller; its fields are public, so a change
			// made through it is seen everywhere it is read.
			get { return defaultInstance; }
		}
	
		#region Nested class declaration

		public static class Types
		{
			public enum Mode
			{
				None = 0,
				Load = 1,
				Fade = 2,
				In = 3,
				Menu = 4,
				MenuChangeBox = 5,
				MenuSelect = 6,
				MenuOut = 7,
				ExitFOut = 8,
				Exit = 9,
				DebMenuInit = 10,
				DebMenu = 11,
				DebMenuExit = 12,
				DialogIn = 13,
				DialogWait = 14,
				DialogSelect = 15,
				DialogOut = 16,
				BackMenu = 17,
				BackMenuInInit = 18,
				BackMenuIn = 19,
				DrawLots = 20,
				CardDrowInit = 21,
				CardDrowLoad = 22,
				CardDrowIn = 23,
				CardDrowWait = 24,
				CardDrowOut = 25,
				ViewListInit = 26,
				ViewListIn = 27,
				ViewListWait = 28,
				ViewListOut = 29,
				ChangeMatInit = 30,
				ChangeMatIn = 31,
				ChangeMatWait = 32,
				ChangeMatOut = 33,
				CListFOut = 34,
				CListFIn = 35,
				CListIn = 36,
				CListWaitPkg = 37,
				CListWaitWait = 38,
				CListWait = 39,
				CListOut = 40,
				CListOutFOut = 41,
				CListInfoInit = 42,
				CListInfoLoad = 43,
				CListInfo = 44,
				CListInfoClose = 45,
				RetryStartSaveMessage = 46,
				RetryWaitDecideSaveMessage = 47,
				RetryWaitSelectSaveMessage = 48,
				RetryWaitCloseSaveMessage = 49
			}
		}

		#endregion


		#region Constructor

		static readonly CarddessSceneMain defaultInstance = new CarddessSceneMain();


		#endregion


		#region Initialize & Finalize

		public override void Init()
		{
		}

		public override void Finish()
		{
		}

		public static CarddessSceneMain ParseFrom(byte[] data)
		{
			var result = CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static CarddessSceneMain ParseFrom(global::System.IO.Stream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static CarddessSceneMain ParseFrom(pb::CodedInputStream input)
		{
			var result = CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge From

		public override void MergeFrom(pb::CodedInputStream input)
		{
			uint tag = 0;
			// ReadTag fills tag and returns false at the end of input, which ends the loop; empty
			// input leaves every field at its initial value.
			while (input.ReadTag(ref tag))
			{
				switch (tag)
				{
					case 0:
						{
							// Field numbers start at 1, so a tag of 0 can never be a valid key.
							throw pb::InvalidProtocolBufferException.InvalidTag();
						}
					default:
						{
							// An end-group tag ends this message when it is being read as a group
							// inside another message. Any other unknown tag is skipped, so extra
							// fields in the data do not stop parsing.
							if (pb::WireFormat.IsEndGroupTag(tag))
							{
								return;
							}
							input.SkipField();
							break;
						}
					// Tag 8 is (1 << 3) | 0: field 1 with varint wire type.
					case 8:
					{
						input.ReadEnum<CarddessSceneMain.Types.Mode>(ref Mode);
						break;
					}
					case 18:
					{
						// Tag 18 is (2 << 3) | 2, a length-delimited field. The existing
						// CarddessUIMenu object is passed as the target; tags 26 and 34 do the
						// same for fields 3 and 4.
						input.ReadMessage(CarddessUIMenu);
						break;
					}
					case 26:
					{
						input.ReadMessage(CarddessUIDialog);
						break;
					}
					case 34:
					{
						input.ReadMessage(SuccessCharacterSelectUi);
						break;
					}
				}
			}
		}
		#endregion

		#region WriteTo

		public override void WriteTo(pb::CodedOutputStream output)
		{
			// Mode None (0) is left out, so a reader that finds no field 1 keeps None. This
			// condition must stay identical to the one in CalcSerializedSize.
			if (Mode != global::Msg.CarddessSceneMain.Types.Mode.None) {
				output.WriteEnum(1, (int) Mode, Mode);
			}
			// The nested fields start as new instances, so they are written even when they carry
			// nothing. An empty CarddessUIMenu costs one tag byte plus a zero length byte, 2 bytes
			// in all.
			if (CarddessUIMenu != null) {
				output.WriteMessage(2, CarddessUIMenu);
			}
			if (CarddessUIDialog != null) {
				output.WriteMessage(3, CarddessUIDialog);
			}
			if (SuccessCharacterSelectUi != null) {
				output.WriteMessage(4, SuccessCharacterSelectUi);
			}
		}

		public override int SerializedSize
		{
			// Recomputed on every read; nothing is cached between calls.
			get { return CalcSerializedSize(); }
		}

		private int CalcSerializedSize()
		{
			int _size = 0;
			if (Mode != global::Msg.CarddessSceneMain.Types.Mode.None) {
				// For Mode Menu (4): one tag byte plus one varint byte gives 2.
				_size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
			}
			if (CarddessUIMenu != null) {
				_size += pb::CodedOutputStream.ComputeMessageSize(2, CarddessUIMenu);
			}
			if (CarddessUIDialog != null) {
				_size += pb::CodedOutputStream.ComputeMessageSize(3, CarddessUIDialog);
			}
			if (SuccessCharacterSelectUi != null) {
				_size += pb::CodedOutputStream.ComputeMessageSize(4, SuccessCharacterSelectUi);
			}

			return _size;
		}
		#endregion

		public bool IsActive
		{
			get {
				// False only while Mode is None, the same value WriteTo omits from the output.
				return Mode!=global::Msg.CarddessSceneMain.Types.Mode.None;
			}
		}

		public CarddessSceneMain.Types.Mode Mode;

		public CarddessUIMenu CarddessUIMenu = new CarddessUIMenu();

		public CarddessUIDialog CarddessUIDialog = new CarddessUIDialog();

		public SuccessCharacterSelectUi SuccessCharacterSelectUi = new SuccessCharacterSelectUi();
	}
}
