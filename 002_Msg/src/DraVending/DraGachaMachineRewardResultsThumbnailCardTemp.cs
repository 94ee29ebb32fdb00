/*
 * Fills a reward thumbnail card from a Reward. Character cards (N, R, S, U) and waku cards get a
 * portrait, a rarity icon and a background taken from sprite lists set in the inspector.
 * SetImageByRewardRarity switches the soft mask off, hands the reward to SetCharaCard or
 * SetWakuCard (both call SetRarityImg), then switches the mask back on. The sprite lists are
 * indexed directly by enum integers or by the character's inclination minus one, so their
 * inspector order has to match those values.
 */
namespace DraVending
{
  using UnityEngine;
  using UnityEngine.UI;
  using Coffee.UISoftMask;
  using static DraIkuseiEnums;
  using System.Collections.Generic;
  using UnityEngine.EventSystems;

  /// <summary>
  /// NOTE:ガチャの報酬表示用のサムネイルを設定するクラス
  /// </summary>
  public class DraGachaMachineRewardResultsThumbnailCardTemp : MonoBehaviour
  {
    #region Image

    /// <summary>
    /// Scale applied to the portrait only for character cards, after SetNativeSize; waku cards use
    /// a fixed scale instead.
    /// </summary>
    [Header("=====【 Image 】=====")]
    /// <summary>
    /// NOTE:キャラクターのデフォルトの大きさ
    /// </summary>
    public Vector3 DefaultCharaImgScale;

    /// <summary>
    /// NOTE:画像を表示するオブジェクト
    /// </summary>
    public Image CharaImg;

    /// <summary>
    /// NOTE:レアリティを表示するオブジェクト
    /// </summary>
    public Image RarityImg;

    /// <summary>
    /// 背景
    /// </summary>
    public Image BgImg;

    /// <summary>
    /// Stays disabled while SetImageByRewardRarity changes sprites, and is enabled again at the end
    /// even when the reward type matches no case.
    /// </summary>
    public SoftMask SoftMask;

    /// <summary>
    /// 引数でRewardRarityを受け取り画像の設定
    /// </summary>
    /// <param name="reward"></param>
    public void SetImageByRewardRarity(Reward reward)
    {
      // サムネイルカードに他のマスク処理が付いているものが上に表示される様子があるので
      // 無効化して、設定したあとに有効化させる
      SoftMask.enabled = false;
      // Presents and any other type fall to default, so CharaImg, RarityImg and BgImg keep
      // whatever sprites this card showed before.
      switch (reward.Rarity)
      {
        // キャラクター
        case RewardType.REWARD_CARD_N:
        case RewardType.REWARD_CARD_R:
        case RewardType.REWARD_CARD_S:
        case RewardType.REWARD_CARD_U:
          this.SetCharaCard(reward);
          break;
        // 枠カード
        case RewardType.REWARD_WAKU_CARD:
        case RewardType.REWARD_WAKU_CARD_RARITY:
          this.SetWakuCard(reward);
          break;
        default:
          break;
      }

      SoftMask.enabled = true;
    }

    /// <summary>
    /// キャラクターカードをの設定
    /// </summary>
    private void SetCharaCard(Reward reward)
    {
      // キャラクターの基本情報からスプライトIDを取得
      string spriteId = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(reward.RewardID).SpriteId;
      // キャラクターの傾向
      int inclination = ((int)DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(spriteId.ToString()).InclinationType) - 1;

      // キャラクターのレアリティの背景とレアリティの画像の設定
      SetRarityImg(reward.Rarity);

      // リーダーズカードの画像の設定
      this.CharaImg.sprite = DataConvertBase<CharacterDataManager>.Instance.GetCharacterByRareAndId((CardRarity)reward.Rarity, spriteId.PadLeft(3, '0'));
      // SetNativeSize resizes the image to the sprite's pixel size, so the scale and the small
      // downward offset set next apply on top of it; the spriteId above is padded to three digits,
      // e.g. "7" becomes "007".
      this.CharaImg.SetNativeSize();
      this.CharaImg.transform.localScale = this.DefaultCharaImgScale;
      this.CharaImg.transform.rectTransform().anchoredPosition = new Vector3(0.0f, -2.0f, 0);

      // リーダーズカードの背景の設定
      if (reward.Rarity == RewardType.REWARD_CARD_N)
      {
        // NOTE:キャラクターの属性に合わせた画像を設定
        BgImg.sprite = CharaNormalBg[inclination];
      }
      else
      {
        // NOTE:レアリティに合わせたカラーを設定 
        BgImg.sprite = this.CharaBg[(int)reward.Rarity];
      }
    }

    /// <summary>
    /// 枠カードの設定
    /// </summary>
    private void SetWakuCard(Reward reward)
    {
      // キャラクターの基本情報からスプライトIDを取得
      string spriteId = DataConvertBase<CharacterDataManager>.Instance.GetCharacterById(reward.RewardID).SpriteId;
      // キャラクターの傾向
      int inclination = ((int)DataConvertBase<CharacterDataManager>.Instance.GetCharacterBySpriteId(spriteId.ToString()).InclinationType) - 1;

      // キャラクターのレアリティの背景とレアリティの画像の設定
      SetRarityImg(reward.Rarity);

      // 枠カードの画像の設定
      this.CharaImg.sprite = GachaCardAndPresentManager.Instance.GetWakuCardThumbnailCacheBySpriteIdAndWakuId(spriteId.ToString(), (reward.WakuCardID - 1).ToString()) ?? this.CharaImg.sprite;

      // The lookup passes WakuCardID minus one, e.g. WakuCardID 3 asks the cache for "2"; when the
      // cache returns null, the ?? keeps the sprite CharaImg already had.
      this.CharaImg.SetNativeSize();
      this.CharaImg.transform.localScale = new Vector3(1.01f, 1.01f, 1.0f);
      this.CharaImg.transform.rectTransform().anchoredPosition = new Vector3(0.0f, 0.0f, 0);

      // 枠カードの背景の設定
      if (reward.Rarity == RewardType.REWARD_WAKU_CARD)
      {
        // NOTE:キャラクターの属性に合わせた画像を設定
        BgImg.sprite = WakuBg[inclination];
      }
      else
      {
        // NOTE:キャラクターの属性のレアリティに合わせた画像を設定
        BgImg.sprite = WakuRirityBg[inclination];
      }
    }

    /// <summary>
    /// レアリティの画像の設定
    /// </summary>
    /// <param name="rarity"></param>
    private void SetRarityImg(RewardType rarity)
    {
      // Indexed by the RewardType integer for both character and waku cards, so RaritySprites
      // needs an entry at every rarity value that reaches here.
      this.RarityImg.sprite = RaritySprites[(int)rarity];
    }
    #endregion

    #region Bg Sprites

    [Space(10.0f)]
    [Header("=====【 Bg Sprites 】=====")]
    [Tooltip("S,I,V")]
    public List<Sprite> CharaNormalBg = new List<Sprite>();

    /// <summary>
    /// Used only for non-N character cards and indexed by the RewardType integer; N cards take
    /// CharaNormalBg by inclination instead.
    /// </summary>
    [Tooltip("N,R,S,U")]
    public List<Sprite> CharaBg = new List<Sprite>();

    [Tooltip("S,I,V")]
    public List<Sprite> WakuBg = new List<Sprite>();

    [Tooltip("S,I,V")]
    public List<Sprite> WakuRirityBg = new List<Sprite>();
    #endregion

    #region Rarity Sprites
    [Space(10.0f)]
    [Header("=====【 Rarity Sprites 】=====")]
    public List<Sprite> RaritySprites = new List<Sprite>();

    #endregion
  }


}
