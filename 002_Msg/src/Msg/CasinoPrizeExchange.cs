/*
 * Holds a prize exchange screen's state as a protocol buffer message. That state is the current
 * step and page, three lists of entries, a selected id per list, a list of flash animation
 * messages and a nested help manager. ParseFrom creates an instance and MergeFrom fills it tag by
 * tag. For repeated fields, MergeFrom passes each list to ReadMessageArray together with the
 * element type's CreateInstance. WriteTo and CalcSerializedSize check the same conditions in the
 * same field order, so the size matches the output. IsActive is true whenever Mode is past
 * EStatusNon.
 */
#pragma warning disable 1591

using pb = Google.ProtocolBuffers;
using System.Collections.Generic;

namespace Msg
{
	public sealed class CasinoPrizeExchange : pb::Message, IStateMachineProto
	{

		public CasinoPrizeExchange() { }

		/// <summary>
		/// Finish has an empty body here, so the result matches CreateEmpty.
		/// </summary>
		public static CasinoPrizeExchange CreateInstance()
		{
			CasinoPrizeExchange result = new CasinoPrizeExchange();
			result.Finish();
			return result;
		}

		public static CasinoPrizeExchange CreateEmpty()
		{
			return new CasinoPrizeExchange();
		}

		public static CasinoPrizeExchange DefaultInstance
		{
			// A single static instance shared by all callers, including its lists; adding to them
			// through it changes what every caller sees.
			get { return defaultInstance; }
		}
	
		#region Nested class declaration

		public static class Types
		{
			public enum Flash
			{
				EFlashPrizeExchangeBase = 0,
				EFlashPrizeExchangeKisekaeImage = 1,
				EFlashPrizeExchangeCoin = 2,
				EFlashPrizeExchangeScroll = 3,
				EFlashPrizeExchangePresent = 4,
				EFlashPrizeExchangeSkill = 5,
				EFlashPrizeExchangeKisekae = 6
			}
			public enum Mode
			{
				EStatusNon = 0,
				EStatusWaitFileLoad = 1,
				EStatusWaitFlashLoad = 2,
				EStatusWaitFlashCopy = 3,
				EStatusWaitLoad = 4,
				EStatusStart = 5,
				EStatusWait = 6,
				EStatusPageChangeOut = 7,
				EStatusPageChangeIn = 8,
				EStatusWaitToConfirm = 9,
				EStatusConfirm = 10,
				EStatusConfirmToWait = 11,
				EStatusWaitToError = 12,
				EStatusError = 13,
				EStatusErrorToWait = 14,
				EStatusWaitToHelp = 15,
				EStatusResume = 16,
				EStatusClose = 17,
				EStatusDestroy = 18
			}
			public enum Page
			{
				EPageItem = 0,
				EPageSkill = 1,
				EPageKisekae = 2
			}
        }

		#endregion 
		

		#region Constructor

		static readonly CasinoPrizeExchange defaultInstance = new CasinoPrizeExchange();


		#endregion


		#region Initialize & Finalize

		public override void Init()
		{
		}

		public override void Finish()
		{
		}

		public static CasinoPrizeExchange ParseFrom(byte[] data)
		{
			CasinoPrizeExchange result = CasinoPrizeExchange.CreateInstance();
			result.MergeFrom(data);
			return result;
		}

		public static CasinoPrizeExchange ParseFrom(global::System.IO.Stream input)
		{
			CasinoPrizeExchange result = CasinoPrizeExchange.CreateInstance();
			result.MergeFrom(input);
			return result;
		}

		public static CasinoPrizeExchange ParseFrom(pb::CodedInputStream input)
		{
			CasinoPrizeExchange result = CasinoPrizeExchange.CreateInstance();
			result.MergeFrom(input);
			return result;
		}
		#endregion

		#region Merge From

		public override void MergeFrom(pb::CodedInputStream input)
		{
			uint tag = 0;
			while (input.ReadTag(ref tag))
			{
				switch (tag)
				{
					case 0:
						{
							// Field numbers start at 1, so a zero tag means malformed input.
							throw pb::InvalidProtocolBufferException.InvalidTag();
						}
					default:
						{
							// Ends reading at an end-group marker when this message is nested as a
							// group; unknown fields are skipped so parsing continues.
							if (pb::WireFormat.IsEndGroupTag(tag))
							{
								return;
							}
							input.SkipField();
							break;
						}
					case 8:
						{
							input.ReadEnum<Msg.CasinoPrizeExchange.Types.Mode>(ref Mode);
							break;
						}
					case 16:
						{
							// Tag 16 is (2 << 3) | 0, field 2 read as a varint into Page.
							input.ReadEnum<Msg.CasinoPrizeExchange.Types.Page>(ref Page);
							break;
						}
					case 26:{
						// The lists start non-null, but a caller may set one to null, so it is
						// recreated before reading. Tag 26 is (3 << 3) | 2, field 3,
						// length-delimited.
						if (ItemDataList == null) {
						  ItemDataList = new List<CasinoPrizeExchangeItemData>();
						}
						input.ReadMessageArray(tag, ItemDataList, CasinoPrizeExchangeItemData.CreateInstance);
						break;
					}
					case 34:{
						// Tags 34 and 42 are fields 4 and 5; both lists hold
						// CasinoPrizeExchangeSkillAndKisekaeData elements.
						if (SkillDataList == null) {
						  SkillDataList = new List<CasinoPrizeExchangeSkillAndKisekaeData>();
						}
						input.ReadMessageArray(tag, SkillDataList, CasinoPrizeExchangeSkillAndKisekaeData.CreateInstance);
						break;
					}
					case 42:{
						if (KisekaeDataList == null) {
						  KisekaeDataList = new List<CasinoPrizeExchangeSkillAndKisekaeData>();
						}
						input.ReadMessageArray(tag, KisekaeDataList, CasinoPrizeExchangeSkillAndKisekaeData.CreateInstance);
						break;
					}
					case 48: {
						// Tags 48, 56 and 64 are fields 6, 7 and 8, each read as a varint int32.
						input.ReadInt32(ref ItemSelectID);
						break;
					}
					case 56: {
						input.ReadInt32(ref SkillSelectID);
						break;
					}
					case 64: {
						input.ReadInt32(ref KisekaeSelectID);
						break;
					}
					case 74:{
						if (FlashAnim == null) {
						  FlashAnim = new List<FlashAnim>();
						}
						// The type is qualified because, inside this class, the plain name
						// FlashAnim resolves to the list field, which has no CreateInstance.
						input.ReadMessageArray(tag, FlashAnim, Msg.FlashAnim.CreateInstance);
						break;
					}
					case 82: {
						// Tag 82 is (10 << 3) | 2. The existing HelpFlashManager object is passed
						// as the target.
						input.ReadMessage(HelpFlashManager);
						break;
					}
				}
			}
		}
		#endregion

		#region WriteTo

		public override void WriteTo(pb::CodedOutputStream output)
		{
			if (Mode != global::Msg.CasinoPrizeExchange.Types.Mode.EStatusNon) {
				output.WriteEnum(1, (int) Mode, Mode);
			}
			// EPageItem is the zero value and is omitted; a reader that finds no field 2 keeps
			// EPageItem.
			if (Page != global::Msg.CasinoPrizeExchange.Types.Page.EPageItem) {
				output.WriteEnum(2, (int) Page, Page);
			}
			// An empty or null list writes nothing. After a round trip through ParseFrom, a null
			// list therefore comes back as the empty list from the field initializer.
			if (ItemDataList != null) {
				output.WriteMessageArray(3, ItemDataList);
			}
			if (SkillDataList != null) {
				output.WriteMessageArray(4, SkillDataList);
			}
			if (KisekaeDataList != null) {
				output.WriteMessageArray(5, KisekaeDataList);
			}
			// Zero ids are omitted, so an id of 0 and an absent id read back the same.
			if (ItemSelectID != 0) {
				output.WriteInt32(6, ItemSelectID);
			}
			if (SkillSelectID != 0) {
				output.WriteInt32(7, SkillSelectID);
			}
			if (KisekaeSelectID != 0) {
				output.WriteInt32(8, KisekaeSelectID);
			}
			if (FlashAnim != null) {
				output.WriteMessageArray(9, FlashAnim);
			}
			if (HelpFlashManager != null) {
				output.WriteMessage(10, HelpFlashManager);
			}
		}

		public override int SerializedSize
		{
			get { return CalcSerializedSize(); }
		}

		private int CalcSerializedSize()
		{
			int _size = 0;
			if (Mode != global::Msg.CasinoPrizeExchange.Types.Mode.EStatusNon) {
				_size += pb::CodedOutputStream.ComputeEnumSize(1, (int) Mode);
			}
			if (Page != global::Msg.CasinoPrizeExchange.Types.Page.EPageItem) {
				_size += pb::CodedOutputStream.ComputeEnumSize(2, (int) Page);
			}
			if (ItemDataList != null) {
				// Each element adds its own tag byte, length prefix and body. For example, two
				// elements with 3-byte bodies add (1 + 1 + 3) × 2 = 10.
				foreach (CasinoPrizeExchangeItemData i in ItemDataList) {
					_size += pb::CodedOutputStream.ComputeMessageSize(3, i);
				}
			}

			if (SkillDataList != null) {
				foreach (CasinoPrizeExchangeSkillAndKisekaeData i in SkillDataList) {
					_size += pb::CodedOutputStream.ComputeMessageSize(4, i);
				}
			}

			if (KisekaeDataList != null) {
				foreach (CasinoPrizeExchangeSkillAndKisekaeData i in KisekaeDataList) {
					_size += pb::CodedOutputStream.ComputeMessageSize(5, i);
				}
			}
			if (ItemSelectID != 0) {
				// ItemSelectID 5 costs tag plus one byte, 2 in all; 300 needs a two-byte varint, 3
				// in all. A negative int32 is encoded as a 10-byte varint, 11 bytes in all.
				_size += pb::CodedOutputStream.ComputeInt32Size(6, ItemSelectID);
			}
			if (SkillSelectID != 0) {
				_size += pb::CodedOutputStream.ComputeInt32Size(7, SkillSelectID);
			}
			if (KisekaeSelectID != 0) {
				_size += pb::CodedOutputStream.ComputeInt32Size(8, KisekaeSelectID);
			}

			if (FlashAnim != null) {
				// Qualified with global::Msg for the same reason as in MergeFrom: FlashAnim here
				// names the list field.
				foreach (global::Msg.FlashAnim i in FlashAnim) {
					_size += pb::CodedOutputStream.ComputeMessageSize(9, i);
				}
			}
			if (HelpFlashManager != null) {
				// HelpFlashManager starts as a new instance, so it is counted and written unless a
				// caller sets it to null.
				_size += pb::CodedOutputStream.ComputeMessageSize(10, HelpFlashManager);
			}

			return _size;
		}
		#endregion


		public bool IsActive
		{
			get {
				// False exactly when Mode is EStatusNon, the value WriteTo leaves out.
				return Mode!=global::Msg.CasinoPrizeExchange.Types.Mode.EStatusNon;
			}
		}

		public CasinoPrizeExchange.Types.Mode Mode;

		public CasinoPrizeExchange.Types.Page Page;

		public List<CasinoPrizeExchangeItemData> ItemDataList = new List<CasinoPrizeExchangeItemData>();

		public List<CasinoPrizeExchangeSkillAndKisekaeData> SkillDataList = new List<CasinoPrizeExchangeSkillAndKisekaeData>();

		public List<CasinoPrizeExchangeSkillAndKisekaeData> KisekaeDataList = new List<CasinoPrizeExchangeSkillAndKisekaeData>();

		public int ItemSelectID;

		public int SkillSelectID;

		public int KisekaeSelectID;

		/// <summary>
		/// The field shares its name with its element type; that is why code in this class refers
		/// to the type with a namespace prefix.
		/// </summary>
		public List<FlashAnim> FlashAnim = new List<FlashAnim>();

		public HelpManager HelpFlashManager = new HelpManager();
	}
}
