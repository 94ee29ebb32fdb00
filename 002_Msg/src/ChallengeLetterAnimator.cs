/// <summary>
/// Passes the end of its animation to the linked modal through SetEndAnimation.
/// </summary>
public class ChallengeLetterAnimator : UnityEngine.MonoBehaviour
{
  public ChallengeLetterModal modal;

  public void EndAnimation() => this.modal.SetEndAnimation();
}
