/*
 * Models cards at three levels: CardList rows from the card table, SimpleCard instances held in a
 * character's bag, and a CardLog of used cards with their remaining effect turns. AddCard sets a
 * card's effect time from its enum name. UseCard logs the card, removes it, and runs its effect
 * through reflection on a class named after the enum. The bag's TurnCost rots card 40 into card
 * 41, and the log's TurnCost counts turns down and makes temporary cards usable again. Bag and log
 * save through JsonUtility as parallel id and effect-time arrays, and loading rebuilds each card
 * from IkuseiCardDataManager by id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class IkuseiCardList
{
	public class CardList
	{
		public List<DraIkuseiEnums.SellCardLocation> SellCardLocations = new List<DraIkuseiEnums.SellCardLocation>();

		public List<DraIkuseiEnums.GetCardMethod> GetCardMethod = new List<DraIkuseiEnums.GetCardMethod>();

		public int m_ID;

		public string m_ItemName;

		public string m_ItemDescription;

		public string m_EffectDescription;

		public DraIkuseiEnums.CardType CardType;

		public int Price;

		public void ShowData()
		{
			Debug.Log(string.Format("|CardList| ID:{0} [Name:{1}] [Description:{2}] [EffectDescription:{3}] [CardType:{4}] [Price:{5}]\n", m_ID, m_ItemName, m_ItemDescription, m_EffectDescription, CardType, Price));
		}

		/// <summary>
		/// Copies the id, texts and type into a new SimpleCard. m_EffectTime stays 0 until
		/// CheckEffectTime or a load sets it.
		/// </summary>
		public SimpleCard GetSimpleCard()
		{
			SimpleCard simpleCard = new SimpleCard();
			simpleCard.Set(this);
			return simpleCard;
		}
	}

	[System.Serializable]
	public class SimpleCard
	{
		public int m_ID;

		public int m_EffectTime;

		public string m_ItemName;

		public string m_ItemDescription;

		public string m_EffectDescription;

		public DraIkuseiEnums.CardType CardType;

		public SimpleCard()
		{
			m_ID = -1;
			m_EffectTime = 0;
			m_ItemName = "None";
			m_ItemDescription = "None";
			m_EffectDescription = "None";
			CardType = DraIkuseiEnums.CardType.IKUSEI_CARD_NONE;
		}

		public void Set(CardList cardData)
		{
			m_ID = cardData.m_ID;
			m_ItemName = cardData.m_ItemName;
			m_ItemDescription = cardData.m_ItemDescription;
			m_EffectDescription = cardData.m_EffectDescription;
			CardType = cardData.CardType;
		}

		/// <summary>
		/// Derives the effect turns from the enum name of m_ID. A name containing Tmp_ uses its
		/// last underscore-separated part, so IKUSEI_CARD_PropertyupTmp_STR_1 gives 1.
		/// ShinsennaSake gets 15, Masubai gets 1, and every other card gets 0. A Tmp_ name whose
		/// last part is not an integer makes int.Parse throw.
		/// </summary>
		public void CheckEffectTime()
		{
			DraIkuseiEnums.Card iD = (DraIkuseiEnums.Card)m_ID;
			if (iD.ToString().Contains("Tmp_"))
			{
				m_EffectTime = int.Parse(iD.ToString().Split(new char[1] { '_' }).Last());
			}
			else if (iD == DraIkuseiEnums.Card.IKUSEI_CARD_ShinsennaSake)
			{
				m_EffectTime = 15;
			}
			else if (iD == DraIkuseiEnums.Card.IKUSEI_CARD_Masubai)
			{
				m_EffectTime = 1;
			}
			else
			{
				m_EffectTime = 0;
			}
		}
	}

	public class CharacterCardPack
	{
		public List<SimpleCard> CardBag = new List<SimpleCard>();

		/// <summary>
		/// Refreshes the ShimaDensou card types, then returns a new list. Adding to or removing
		/// from that list leaves the bag alone, but the SimpleCard objects inside are shared.
		/// </summary>
		public List<SimpleCard> GetCardBag()
		{
			SetShimadensouCardUseable();
			return CardBag.ToList();
		}

		/// <summary>
		/// Replaces any effect time already on newCard with the value CheckEffectTime derives.
		/// </summary>
		public void AddCard(SimpleCard newCard)
		{
			newCard.CheckEffectTime();
			CardBag.Add(newCard);
		}

		public void RemoveCard(SimpleCard targetCard)
		{
			CardBag.Remove(targetCard);
		}

		public void ReplaceCard(int CardBagIndex, SimpleCard newCards)
		{
			CardBag[CardBagIndex] = newCards;
		}

		/// <summary>
		/// Keeps the caller's list itself, so later changes made through either reference are
		/// shared.
		/// </summary>
		public void ReplaceAll(List<SimpleCard> newCards)
		{
			CardBag = newCards;
		}

		public void ClearAllCard()
		{
			CardBag.Clear();
		}

		public string CreateSaveData()
		{
			SaveCharacterCardPack saveCharacterCardPack = new SaveCharacterCardPack();
			return saveCharacterCardPack.SetToJson(CardBag);
		}

		/// <summary>
		/// Rebuilds each card from master data by id and puts back its saved effect time without
		/// rerunning CheckEffectTime. EffectTimes must be at least as long as Cards, because the
		/// two arrays are read by the same index.
		/// </summary>
		public void LoadData(string data)
		{
			SaveCharacterCardPack saveCharacterCardPack = JsonUtility.FromJson<SaveCharacterCardPack>(data);
			CardBag = new List<SimpleCard>();
			if (saveCharacterCardPack.Cards.Length != 0)
			{
				int num = saveCharacterCardPack.Cards.Length;
				for (int i = 0; i < num; i++)
				{
					int cardId = saveCharacterCardPack.Cards[i];
					int effectTime = saveCharacterCardPack.EffectTimes[i];
					SimpleCard simpleCard = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(cardId).GetSimpleCard();
					simpleCard.m_EffectTime = effectTime;
					CardBag.Add(simpleCard);
				}
			}
		}

		/// <summary>
		/// Makes each ShimaDensou_2 to _5 card USEABLE_TIMEEND when MasuSelecter reports its
		/// matching island unlocked, and unusable but sellable otherwise. The default continue
		/// skips every other card, so their types stay unchanged.
		/// </summary>
		public void SetShimadensouCardUseable()
		{
			DraIkuseiEnums.MainIslands bannedIslands = DraIkuseiEnums.MainIslands.SHIMA_0;
			foreach (SimpleCard card in CardBag)
			{
				switch ((DraIkuseiEnums.Card)card.m_ID)
				{
				case DraIkuseiEnums.Card.IKUSEI_CARD_ShimaDensou_2:
					bannedIslands = DraIkuseiEnums.MainIslands.SHIMA_2;
					break;
				case DraIkuseiEnums.Card.IKUSEI_CARD_ShimaDensou_3:
					bannedIslands = DraIkuseiEnums.MainIslands.SHIMA_3;
					break;
				case DraIkuseiEnums.Card.IKUSEI_CARD_ShimaDensou_4:
					bannedIslands = DraIkuseiEnums.MainIslands.SHIMA_4;
					break;
				case DraIkuseiEnums.Card.IKUSEI_CARD_ShimaDensou_5:
					bannedIslands = DraIkuseiEnums.MainIslands.SHIMA_5;
					break;
				default:
					continue;
				}
				if (MasuSelecter.Instance.GetUnlockIslands().Contains(bannedIslands))
				{
					card.CardType = DraIkuseiEnums.CardType.IKUSEI_CARD_USEABLE_TIMEEND;
				}
				else
				{
					card.CardType = DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE_SELLABLE_CANTHROW;
				}
			}
		}

		/// <summary>
		/// Works on the bag of the DRAUserData singleton, not on this instance. Each card 40 loses
		/// a turn while above 0. On reaching 0 it is replaced in place by a fresh card 41 and
		/// IsShowFishRotMessage is set, so a card 40 already at 0 is replaced at once.
		/// </summary>
		public void TurnCost()
		{
			List<SimpleCard> cardBag = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.CardBag;
			for (int i = 0; i < cardBag.Count; i++)
			{
				if (cardBag[i].m_ID == 40)
				{
					if (cardBag[i].m_EffectTime > 0)
					{
						cardBag[i].m_EffectTime--;
					}
					if (cardBag[i].m_EffectTime == 0)
					{
						MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.ReplaceCard(i, DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(41).GetSimpleCard());
						DRAGameMaster.Instance.IsShowFishRotMessage = true;
					}
				}
			}
		}

		public bool CheckCardInCardBag(int cardID)
		{
			if (CardBag.Find((SimpleCard x) => x.m_ID == cardID) == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// cardID must be in the bag; otherwise Find returns null, IndexOf returns -1 and the
		/// indexer throws. The card is logged before it is removed, so CardLog receives the card
		/// object with its current effect time.
		/// </summary>
		public void UseCard(int cardID)
		{
			SimpleCard item = CardBag.Find((SimpleCard x) => x.m_ID == cardID);
			int index = CardBag.IndexOf(item);
			MonoSingleton<DRAUserData>.Instance.IkuseiData.CardLog.SetCard(CardBag[index]);
			AudioSystem.PlaySe("V3_SE_156");
			RemoveCard(CardBag[index]);
			DraIkuseiEnums.Card card = (DraIkuseiEnums.Card)cardID;
			// The class name is the third underscore-separated part of the enum name plus "Card",
			// so IKUSEI_CARD_Masubai becomes MasubaiCard. A missing class throws, and the class
			// needs a public SetInit taking the Card value and a CardAction that returns an
			// IEnumerator.
			Type type = Type.GetType(card.ToString().Split(new char[1] { '_' })[2] + "Card", throwOnError: true);
			object obj = Activator.CreateInstance(type);
			MethodInfo method = type.GetMethod("SetInit");
			object[] parameters = new object[1] { card };
			method.Invoke(obj, parameters);
			MethodInfo method2 = type.GetMethod("CardAction");
			object[] parameters2 = new object[0];
			System.Collections.IEnumerator enumerator = (System.Collections.IEnumerator)method2.Invoke(obj, parameters2);
			// The effect runs as a coroutine on DRAGameMaster, so it can go on after UseCard
			// returns.
			DRAGameMaster.Instance.StartCoroutine(enumerator);
			AudioSystem.PlaySe("V3_SE_157");
			MonoSingleton<DRAUserData>.Instance.IkuseiData.VellalixRecorder.AddGetTypeVellalixRecode(8, (int)card);
		}
	}

	public class SaveCharacterCardPack
	{
		public int[] Cards;

		public int[] EffectTimes;

		/// <summary>
		/// Stores ids and effect times at matching indexes in two arrays; LoadData depends on that
		/// pairing.
		/// </summary>
		public string SetToJson(List<SimpleCard> cardBag)
		{
			List<int> list = new List<int>();
			List<int> list2 = new List<int>();
			for (int i = 0; i < cardBag.Count; i++)
			{
				list.Add(cardBag[i].m_ID);
				list2.Add(cardBag[i].m_EffectTime);
			}
			Cards = list.ToArray();
			EffectTimes = list2.ToArray();
			return JsonUtility.ToJson(this);
		}
	}

	/// <summary>
	/// Tracks every used card with its remaining turns, the card used last, whether Masubai's
	/// double effect is on, and one card queued to be logged later.
	/// </summary>
	public class CardLog
	{
		public List<CardLogInfo> totalUsedCard = new List<CardLogInfo>();

		public SimpleCard LastUsedCard;

		public bool IsDoubleEffect;

		public SimpleCard WaitForUseCard;

		/// <summary>
		/// Logs the card with its current effect time. Using a PropertyupTmp STR or VIT card, or
		/// Masubai, marks every copy still in the bag unusable, and Masubai also turns on
		/// IsDoubleEffect.
		/// </summary>
		public void SetCard(SimpleCard card)
		{
			LastUsedCard = card;
			totalUsedCard.Add(new CardLogInfo().Set(card));
			DraIkuseiEnums.Card card2 = (DraIkuseiEnums.Card)card.m_ID;
			switch (card2)
			{
			case DraIkuseiEnums.Card.IKUSEI_CARD_PropertyupTmp_STR_1:
			case DraIkuseiEnums.Card.IKUSEI_CARD_PropertyupTmp_VIT_1:
				CardUnuseable(card2);
				break;
			case DraIkuseiEnums.Card.IKUSEI_CARD_Masubai:
				IsDoubleEffect = true;
				CardUnuseable(card2);
				break;
			}
		}

		/// <summary>
		/// Goes through GetCardBag, whose list holds the shared SimpleCard objects, so the type
		/// change reaches the real bag.
		/// </summary>
		private void CardUnuseable(DraIkuseiEnums.Card _card)
		{
			List<SimpleCard> list = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.GetCardBag().FindAll((SimpleCard x) => x.m_ID == (int)_card);
			list.ForEach(delegate(SimpleCard x)
			{
				x.CardType = DraIkuseiEnums.CardType.IKUSEI_CARD_UNUSEABLE_SELLABLE;
			});
		}

		public void SetWaitForAddCard(SimpleCard card)
		{
			WaitForUseCard = card;
		}

		/// <summary>
		/// Logs the queued card, if there is one, and then clears the queue so that card is logged
		/// only once.
		/// </summary>
		public void CheckWaitForUseCard()
		{
			if (WaitForUseCard != null)
			{
				SetCard(WaitForUseCard);
				WaitForUseCard = null;
			}
		}

		/// <summary>
		/// Counts down each logged card that has turns left. PropertyupTmp STR and VIT entries make
		/// their bag copies usable again after any decrement, even if turns remain. Masubai does
		/// this and clears IsDoubleEffect only when its count reaches 0, so an effect time of 1
		/// ends on the first call. Entries already at 0 are skipped.
		/// </summary>
		public void TurnCost()
		{
			void CardUseable(DraIkuseiEnums.Card _card)
			{
				List<SimpleCard> list = MonoSingleton<DRAUserData>.Instance.IkuseiData.CardBag.GetCardBag().FindAll((SimpleCard x) => x.m_ID == (int)_card);
				list.ForEach(delegate(SimpleCard x)
				{
					x.CardType = DraIkuseiEnums.CardType.IKUSEI_CARD_USEABLE;
				});
			}
			for (int i = 0; i < totalUsedCard.Count; i++)
			{
				if (totalUsedCard[i].m_EffectTime > 0)
				{
					totalUsedCard[i].m_EffectTime--;
					DraIkuseiEnums.Card card = (DraIkuseiEnums.Card)totalUsedCard[i].m_ID;
					switch (card)
					{
					case DraIkuseiEnums.Card.IKUSEI_CARD_PropertyupTmp_STR_1:
					case DraIkuseiEnums.Card.IKUSEI_CARD_PropertyupTmp_VIT_1:
						CardUseable(card);
						break;
					case DraIkuseiEnums.Card.IKUSEI_CARD_Masubai:
						if (totalUsedCard[i].m_EffectTime <= 0)
						{
							IsDoubleEffect = false;
							CardUseable(card);
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Zeroes every entry but keeps it in the log, so later TurnCost calls neither restore
		/// usability nor clear IsDoubleEffect for these cards.
		/// </summary>
		public void ClearAllEffectTime()
		{
			for (int i = 0; i < totalUsedCard.Count; i++)
			{
				totalUsedCard[i].m_EffectTime = 0;
			}
		}

		public string CreateSaveData()
		{
			SaveCardLogPack saveCardLogPack = new SaveCardLogPack();
			return saveCardLogPack.SetToJson(this);
		}

		/// <summary>
		/// Rebuilds the entries by id with their saved turns; LastUsedCard and WaitForUseCard are
		/// not restored. Masubai copies are disabled through the singleton bag, and the bag's
		/// LoadData remakes its cards from master data, so the bag must be loaded first or this
		/// change is lost.
		/// </summary>
		public void LoadData(string data)
		{
			totalUsedCard = new List<CardLogInfo>();
			SaveCardLogPack saveCardLogPack = JsonUtility.FromJson<SaveCardLogPack>(data);
			for (int i = 0; i < saveCardLogPack.totalUsedCard.Length; i++)
			{
				SimpleCard simpleCard = DataConvertBase<IkuseiCardDataManager>.Instance.GetCardListByCardId(saveCardLogPack.totalUsedCard[i]).GetSimpleCard();
				CardLogInfo cardLogInfo = new CardLogInfo().Set(simpleCard);
				cardLogInfo.m_EffectTime = saveCardLogPack.totalEffectTime[i];
				totalUsedCard.Add(cardLogInfo);
			}
			IsDoubleEffect = saveCardLogPack.IsDoubleEffect;
			if (IsDoubleEffect)
			{
				CardUnuseable(DraIkuseiEnums.Card.IKUSEI_CARD_Masubai);
			}
		}
	}

	public class CardLogInfo
	{
		public int m_ID;

		public int m_EffectTime;

		public DraIkuseiEnums.Card cardType;

		/// <summary>
		/// The SimpleCard overload keeps the card's effect time, and the CardList overload starts
		/// it at 0. Each overload returns this so calls can be chained.
		/// </summary>
		public CardLogInfo Set(SimpleCard cardData)
		{
			m_ID = cardData.m_ID;
			cardType = (DraIkuseiEnums.Card)m_ID;
			m_EffectTime = cardData.m_EffectTime;
			return this;
		}

		public CardLogInfo Set(CardList cardData)
		{
			m_ID = cardData.m_ID;
			m_EffectTime = 0;
			cardType = (DraIkuseiEnums.Card)m_ID;
			return this;
		}

		public CardLogInfo Set(int cardId, int effectTime)
		{
			m_ID = cardId;
			m_EffectTime = effectTime;
			cardType = (DraIkuseiEnums.Card)m_ID;
			return this;
		}
	}

	public class SaveCardLogPack
	{
		public int[] totalUsedCard;

		public int[] totalEffectTime;

		public bool IsDoubleEffect;

		public string SetToJson(CardLog cardLog)
		{
			totalUsedCard = cardLog.totalUsedCard.Select((CardLogInfo item) => item.m_ID).ToArray();
			totalEffectTime = cardLog.totalUsedCard.Select((CardLogInfo item) => item.m_EffectTime).ToArray();
			IsDoubleEffect = cardLog.IsDoubleEffect;
			return JsonUtility.ToJson(this);
		}
	}

	public class PresentList
	{
		public int m_ID;

		public string m_ItemName;

		public DraIkuseiEnums.ProductTag titleTag;

		public int m_No;

		public string Languagekey;

		public float m_Value_1;

		public DraIkuseiEnums.ItemRarity ItemRarity;

		public int Price;

		public string EffectMethod;

		public void ShowData()
		{
			Debug.Log(string.Format("|PresentList| ID:{0} [Name:{1}] [EffectDescription:{2}] [m_Value_1:{3}] [ItemRarity:{4}] [Price:{5}]\n", m_ID, m_ItemName, Languagekey, m_Value_1, ItemRarity, Price));
		}
	}

	public class CardMasuTable
	{
		public int m_ID;

		public string masuType;

		public bool isRandom;

		public List<string> pickList;

		public List<string> finalPickList;
	}
}
