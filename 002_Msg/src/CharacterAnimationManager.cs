/*
 * Animates a character from a sprite sheet by moving the material's texture offset instead of
 * swapping sprites. BindCharacter must run first: it installs the animator controller, takes the
 * renderer's materials, has CharacterSpriteDictionary set the texture, tile scale and per-state
 * offset lists, then enters Idle. The Do* methods and PlayAnimation share CurrentAnimationState
 * and playIndex: they change the state, reset the frame index and play the animator state of the
 * matching name. Each call to AutoUpdateSprite writes the current state's next offset to every
 * material and advances the index.
 */
using System;
using UnityEngine;

public class CharacterAnimationManager : MonoBehaviour
{
    //状態に応じて動かすアニメーターを格納します。この状態によって画像のOffsetを動かし絵を変更します。
    public Animator Animator;
    //Offsetの変更対象になるのはマテリアルのTextureです。
    public Material[] MainMaterials;
    //状態ごとに分割された画像の切り替わりの情報を取り扱います。
    public CharacterSpriteDictionary CharacterSpriteDictionary;
    //アニメーションの状態
    public CharacterAnimactionStates CurrentAnimationState;
    /// <summary>
    /// Index into the current state's offset list. It is reset to 0 on every state change and wraps
    /// back to 0 after the last frame.
    /// </summary>
    public int playIndex = 0;

    /// <summary>
    /// Set only by BindCharacter; until then AutoUpdateSprite returns at once, because no offset
    /// table exists yet.
    /// </summary>
    public bool isBindCharactered = false;
    public void BindCharacter(SpriteDictionaryTypes dictionaryType ,Texture2D characterTexture, RuntimeAnimatorController animationContorller)
    {
        Animator.runtimeAnimatorController = animationContorller;
        // Inactive included: a rival moved on the board is bound again while hidden
        // (MapDataLoader.ChangeNPCMasu), where the active-only search finds no renderer and throws.
        MainMaterials = Animator.transform.GetComponentInChildren<MeshRenderer>(true).materials;
        // Renderer.materials gives this renderer its own material instances, so the texture, scale
        // and offsets written here and in AutoUpdateSprite change only this character.
        CharacterSpriteDictionary.BindNewSpriteDictionary(dictionaryType, characterTexture, MainMaterials);
        isBindCharactered = true;
        // Starting in Idle sets a known state, animator speed and frame index for the newly bound
        // sheet.
        DoIdle();
    }

    public void DoIdle()
    {
        ChangeAnimationByState(CharacterAnimactionStates.Idle);
    }

    /// <summary>
    /// A moving state is entered only when the direction changes, so repeated calls for the same
    /// direction do not restart the walk cycle at frame 0. Directions without a case leave the
    /// state unchanged.
    /// </summary>
    public void DoMove(GoDirection goDir)
    {
        switch (goDir)
        {
            case GoDirection.Up:
                if (CurrentAnimationState != CharacterAnimactionStates.MovingUp)
                {
                    ChangeAnimationByState(CharacterAnimactionStates.MovingUp);
                }
                break;
            case GoDirection.Down:
                if (CurrentAnimationState != CharacterAnimactionStates.MovingDown)
                {
                    ChangeAnimationByState(CharacterAnimactionStates.MovingDown);
                }
                break;
            case GoDirection.Left:
                if (CurrentAnimationState != CharacterAnimactionStates.MovingLeft)
                {
                    ChangeAnimationByState(CharacterAnimactionStates.MovingLeft);
                }
                break;
            case GoDirection.Right:
                if (CurrentAnimationState != CharacterAnimactionStates.MovingRight)
                {
                    ChangeAnimationByState(CharacterAnimactionStates.MovingRight);
                }
                break;
            default:
                break;
        }
    }

    public void DoHappy()
    {
        ChangeAnimationByState(CharacterAnimactionStates.Happy);

    }

    public void DoSad()
    {
        ChangeAnimationByState(CharacterAnimactionStates.Sad);

    }
    /// <summary>
    /// playIndex is reset so the new state starts at its first offset and the index fits a shorter
    /// list. Speed is set even while the Animator is disabled. The animator state must carry the
    /// enum's name, e.g. "MovingUp".
    /// </summary>
    public void ChangeAnimationByState(CharacterAnimactionStates newState)
    {
        playIndex = 0;
        this.CurrentAnimationState = newState;
        CheckAnimationSpeed();
        if (Animator.enabled)
        {
            Animator.Play(newState.ToString());
        }
    }

    /// <summary>
    /// Only moving speeds are multiplied by Time.timeScale: a moving speed of 1.5 at timeScale 2
    /// gives 3. Non has no case, so the previous speed stays.
    /// </summary>
    public void CheckAnimationSpeed()
    {
        switch (CurrentAnimationState)
        {
            case CharacterAnimactionStates.Idle:
                Animator.speed = GameMainParameter.Instance.Anim_CharacterIdleSpeed;
                break;
            case CharacterAnimactionStates.MovingUp:
            case CharacterAnimactionStates.MovingDown:
            case CharacterAnimactionStates.MovingLeft:
            case CharacterAnimactionStates.MovingRight:
                Animator.speed = GameMainParameter.Instance.Anim_CharacterMovingSpeed * Time.timeScale;
                break;
            case CharacterAnimactionStates.Happy:
                Animator.speed = GameMainParameter.Instance.Anim_CharacterHappySpeed;
                break;
            case CharacterAnimactionStates.Sad:
                Animator.speed = GameMainParameter.Instance.Anim_CharacterSadSpeed;
                break;
        }
    }

    /// <summary>
    /// The state becomes Non, whose offset list is empty, so AutoUpdateSprite stops changing the
    /// offset while the named animator state plays. The speed is left as it was.
    /// </summary>
    public void PlayAnimation(string animationName)
    {
        playIndex = 0;
        CurrentAnimationState = CharacterAnimactionStates.Non;
        Animator.Play(animationName);
    }

    /// <summary>
    /// With the 4x4 layout this is the offset (0.75, 0.75), the top-right cell. It needs a bound
    /// sheet, since GetTexture returns null before then.
    /// </summary>
    public Vector2 GetIdleFirst()
    {
        return CharacterSpriteDictionary.GetTexture(CharacterAnimactionStates.Idle)[0];
    }
    public void AutoUpdateSprite()
    {
        if (!isBindCharactered)
        {
            return;
        }
        var tmp = CharacterSpriteDictionary.GetTexture(CurrentAnimationState);
        // An empty list, as for Non, leaves the current offset unchanged.
        if (tmp.Count > 0)
        {
            foreach (var material in MainMaterials)
            {
                material.SetTextureOffset("_MainTex", tmp[playIndex]);
            }

            playIndex++;
            // With three offsets, successive calls show frames 0, 1, 2, 0, 1 and so on.
            if (playIndex >= tmp.Count)
            {
                playIndex = 0;
            }
        }
    }
}
