/*
 * Shows a challenge message once the intro animation has ended and waits for Enter to dismiss it.
 * OnActivateWidget resets the flags and starts ShowAnimation, which waits for SetEndAnimation,
 * shows the message, binds Enter to SetEndText, and clears the pad events once EndText is set.
 */
using System;
using System.Collections;
using UnityEngine;

public class ChallengeLetterModal : Modal
{
  [SerializeField]
  public TMPro.TextMeshProUGUI ChallengeMessage;
  [SerializeField]
  public SimpleGamePadCatcher SGPC;
  /// <summary>
  /// Set by SetEndAnimation; until then SetEndText ignores Enter.
  /// </summary>
  private bool EndAnimation;

  public bool EndText { get; private set; }

  public bool EndEvent { get; private set; }

  public override void OnActivateWidget(ModalOption Option)
  {
    Option.GetStringParam("Name", "");
    AudioSystem.PlaySe("V3_SE_227", false);
    this.EndEvent = this.EndText = this.EndAnimation = false;
    this.ChallengeMessage.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_kettou_1");
    this.ChallengeMessage.transform.parent.gameObject.SetActive(false);
    this.StartCoroutine(this.ShowAnimation());
  }

  private IEnumerator ShowAnimation()
  {
    yield return (object) new WaitUntil((Func<bool>) (() => this.EndAnimation));
    this.ChallengeMessage.transform.parent.gameObject.SetActive(true);
    this.SGPC.Enter_ButtonDownAction = (Action) (() => this.SetEndText());
    yield return (object) new WaitUntil((Func<bool>) (() => this.EndText));
    this.SGPC.ClearAllEvent();
  }

  public void SetEndAnimation() => this.EndAnimation = true;

  /// <summary>
  /// The first accepted press sets EndText and hides the message; any press after that sets
  /// EndEvent.
  /// </summary>
  public void SetEndText()
  {
    if (this.EndText)
      this.EndEvent = true;
    if (!this.EndAnimation)
      return;
    this.EndText = true;
    this.ChallengeMessage.transform.parent.gameObject.SetActive(false);
  }

  /// <summary>
  /// Shows two lines and binds Enter again; if EndText is already true, the next press sets
  /// EndEvent.
  /// </summary>
  public void ShowGetChallengeCardText()
  {
    this.ChallengeMessage.text = string.Format("{0}\n{1}", (object) DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_kettou_2"), (object) DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.IkuseiAll, "msg_kettou_3"));
    this.ChallengeMessage.transform.parent.gameObject.SetActive(true);
    this.SGPC.Enter_ButtonDownAction = (Action) (() => this.SetEndText());
  }

  public void DoClose() => this.Close((ModalOption) null);
}
