/*
 * Drives a set of configurable effects through play, one-shot, pause, resume and stop, and replays
 * or ends them on timers checked every physics step; each effect is an inspector-set component
 * with an optional Animator. Awake initialises every entry in allEffects. The public methods look
 * entries up by the type name of their target component and move them in and out of playingList.
 * FixedUpdate polls only playingList, asking each entry whether its one-shot has ended or its
 * repeat interval has elapsed, and removes ended one-shots afterwards through StopEffect. Each
 * entry keeps its own Timer, keyed by that type name for repeats and by the name plus "Once" for
 * one-shots.
 */
using Sirenix.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class BugWorldEffectManager : MonoBehaviour
{
    public static BugWorldEffectManager Instance;

    /// <summary>
    /// Per-effect state; every public method returns at once when Init found no TargetComponent and
    /// set error, so a misconfigured entry stays inert instead of throwing.
    /// </summary>
    [Serializable]
    public class Effects
    {
        public bool error;
        public MonoBehaviour TargetComponent;
        /// <summary>
        /// Type name of TargetComponent; it is both the name the manager matches on and the timer
        /// key, so two entries with the same component type share a name and the manager's loops
        /// only ever reach the first.
        /// </summary>
        private string componentName;

        public bool defaultObjectActiveState;
        public bool startObjectActiveState;

        public bool defaultComponentActiveState;
        public bool startComponentActiveState;

        [Header("Sec(float) 0=wouldn't auto repeat")]
        public float autoRepeatTime;

        public bool useRandomRangeRepeatTime;
        [Header("Sec(float)")]
        public Vector2 randomRangeRepeatTime;

        public Timer<string> timer;
        public Animator animator;

        [Header("Settings")]
        public bool autoContinueWhenEndPlayOnce;
        public bool autoClearPlayOnceLastSavedAnimationState;
        public bool forcePlayZeroStateWhenPlayStart;
        public bool autoRemoveFromPlayListWhenStop;

        [Header("Current Status")]
        public bool isPlayOnce;
        public bool isPaused;
        public float pauseTime;

        [Header("Last Play Info cache")]
        [Tooltip("Auto Save When use PlayOnce")]
        public int lastAnimationState = -99;
        public float lastAnimationStatePlayDuration;
        public bool lastComponentActiveState;
        /// <summary>
        /// Must run before any other call, since it creates the timer every other method uses;
        /// Awake does this for allEffects.
        /// </summary>
        public void Init()
        {
            if(TargetComponent == null)
            {
                error = true;
                return;
            }
            componentName = TargetComponent.GetType().Name;
            timer = new Timer<string>();
        }

        public void PlayOnce(string animationName = "Once", float autoCloseTime = 0)
        {
            if (error)
                return;
            isPlayOnce = true;
            // Forcing this on means a later Reset, after a repeat interval ends, calls Play again.
            autoContinueWhenEndPlayOnce = true;
            Play();
            if (animator != null)
            {
                if (!autoClearPlayOnceLastSavedAnimationState)
                {
                    // Saves the state running before the one-shot so ChecklastPlayOnceState can
                    // return to it once Stop has cleared isPlayOnce.
                    lastAnimationState = animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
                    lastAnimationStatePlayDuration = animator.GetCurrentAnimatorStateInfo(0).length;
                }
                else
                {
                    lastAnimationState = -99;
                    lastAnimationStatePlayDuration = 0;
                }
                animator.Play(animationName, 0, 0);
                // Zero means take the duration from the clip info of layer 0.
                if (autoCloseTime == 0)
                {
                    AnimatorClipInfo[] clipInfo = animator.GetCurrentAnimatorClipInfo(0);
                    if (clipInfo.Length > 0)
                        autoCloseTime = clipInfo[0].clip.length;
                }
            }
            // The one-shot timer is separate from the repeat timer, and CheckIsNeedReplay stops
            // the effect when it expires; a zero length with no clip info sets no timer, leaving
            // the one-shot running until stopped by hand.
            if(autoCloseTime > 0)
                timer.SetTimerWithSeconds(componentName + "Once", autoCloseTime, false);
        }
        /// <summary>
        /// The saved one-shot state is restored before the optional restart at time 0, so
        /// forcePlayZeroStateWhenPlayStart takes precedence over it.
        /// </summary>
        public void Play()
        {
            if (error)
                return;
            TargetComponent.enabled = startComponentActiveState;
            TargetComponent.gameObject.SetActive(startObjectActiveState);
            // Like Stop and Pause, this checks for null, so the Animator is optional.
            if (animator != null)
                animator.enabled = true;
            // During PlayOnce isPlayOnce is already true, so this restores nothing; it matters for
            // a plain Play after a one-shot was stopped.
            ChecklastPlayOnceState();
            if (forcePlayZeroStateWhenPlayStart && animator != null)
                animator.Play(-1,0,0);
            SetTimer();
        }

        /// <summary>
        /// Consumes the cache: after restoring, the hash returns to -99 and the saved enabled flag
        /// to false, so a saved state is applied once.
        /// </summary>
        void ChecklastPlayOnceState()
        {
            if (error)
                return;
            if (!isPlayOnce && lastAnimationState != -99 )
            {
                animator.Play(lastAnimationState, 0, lastAnimationStatePlayDuration);
                TargetComponent.enabled = lastComponentActiveState;
                lastComponentActiveState = false;
                lastAnimationState = -99;
                lastAnimationStatePlayDuration = 0;
            }
        }
        
        public void SetTimer()
        {
            if (error)
                return;
            if(autoRepeatTime > 0)
                timer.SetTimerWithSeconds(componentName, autoRepeatTime, false);
            // Runs after the fixed interval, so when both are configured the random interval is
            // the one set last; a range of (2, 5) gives a float from 2 to 5.
            if (useRandomRangeRepeatTime)
                timer.SetTimerWithSeconds(componentName, UnityEngine.Random.Range(randomRangeRepeatTime.x, randomRangeRepeatTime.y), false);
        }

        /// <summary>
        /// Puts the component back to its default enabled state and ends any one-shot; the
        /// GameObject's active state is left alone while paused.
        /// </summary>
        public void Stop()
        {
            if (error)
                return;
            if(animator != null)
                animator.enabled = false;
            TargetComponent.enabled = defaultComponentActiveState;
            isPlayOnce = false;
            if(!isPaused)
                TargetComponent.gameObject.SetActive(defaultObjectActiveState);
        }

        /// <summary>
        /// Saves the component's enabled flag for Resume before disabling it.
        /// </summary>
        public void Pause()
        {
            if (error)
                return;
            isPaused = true;
            if (animator != null)
                animator.enabled = false;
            lastComponentActiveState = TargetComponent.enabled;
            TargetComponent.enabled = false;
            // Whatever GetTimeProgress returns for the repeat key is kept and reused by Resume as
            // the seconds of a fresh timer.
            pauseTime = timer.GetTimeProgress(componentName);
        }

        /// <summary>
        /// The enabled flag is only restored if Pause ran, so calling Resume on a running effect
        /// does not overwrite it with a stale value.
        /// </summary>
        public void Resume()
        {
            if (error)
                return;
            if (isPaused)
                TargetComponent.enabled = lastComponentActiveState;
            isPaused = false;
            if (animator != null)
                animator.enabled = true;
            ChecklastPlayOnceState();
            // Runs even for effects with no repeat interval, arming a timer that CheckIsNeedReplay
            // then ignores.
            timer.SetTimerWithSeconds(componentName, pauseTime, false);
        }
        /// <summary>
        /// Does nothing without an Animator.
        /// </summary>
        public void Reset()
        {
            if (error)
                return;
            if (animator != null)
            {
                if (autoContinueWhenEndPlayOnce)
                    Play();
                // Rebind returns the animator to its default state, and Update(0) applies that at
                // once without advancing time.
                animator.Rebind();
                animator.Update(0);
            }
        }
        /// <summary>
        /// Returns true when a timer event fired on this call, either an ended one-shot (now
        /// stopped) or an elapsed repeat (timer rearmed and animator reset); paused effects never
        /// fire.
        /// </summary>
        public bool CheckIsNeedReplay()
        {
            if (error)
                return false;
            if (isPaused)
                return false;
            // Contains is checked first so a one-shot started without a timer is not treated as
            // ended.
            if (isPlayOnce && timer.Contains(componentName + "Once") && timer.IsEndTime(componentName + "Once"))
            {
                timer.RemoveTime(componentName + "Once");
                Stop();
                return true;
            }
            // A one-shot whose timer has not ended falls through to here, so an effect can still
            // repeat while a one-shot is pending.
            if (autoRepeatTime > 0 || useRandomRangeRepeatTime)
            {
                if (timer.IsEndTime(componentName))
                {
                    SetTimer();
                    Reset();
                    return true;
                }
            }
            return false;
        }
    }
    private void Awake()
    {
        Instance = this;
        foreach (Effects item in allEffects)
        {
            item.Init();
        }
    }

    public List<Effects> allEffects = new List<Effects>();
    public List<Effects> playingList = new List<Effects>();

    /// <summary>
    /// Plays the first matching entry once with the "Once" state; unlike PlayEffect it does not add
    /// the entry to playingList, which is the only list FixedUpdate polls.
    /// </summary>
    public void PlayOnce(string effectName)
    {
        foreach (Effects item in allEffects)
        {
            Debug.Log(item.TargetComponent.GetType().Name);
            if (item.TargetComponent.GetType().Name == effectName)
            {
                item.PlayOnce();
                return;
            }
        }
    }

    /// <summary>
    /// Ignores a name already in playingList, so an effect is added at most once; an unknown name
    /// does nothing.
    /// </summary>
    public void PlayEffect(string effectName)
    {
        if(playingList.Count > 0)
            if (playingList.Where(item => item.TargetComponent.GetType().Name == effectName).ToList().Count > 0)
                return;
        foreach (Effects item in allEffects)
        {
            Debug.Log(item.TargetComponent.GetType().Name);
            if (item.TargetComponent.GetType().Name == effectName)
            {
                playingList.Add(item);
                item.Play();
                // effectName equals the entry's type name here, so this rearms the same timer key
                // that Play already set through SetTimer.
                if (item.autoRepeatTime > 0)
                    item.timer.SetTimerWithSeconds(effectName, item.autoRepeatTime, false);
                break;
            }
        }
    }
    public void StopAllEffect()
    {
        foreach (Effects item in playingList)
        {
            item.Stop();
        }
        playingList.Clear();
        // Every entry is stopped, not just playing ones, so idle effects also return to their
        // default states.
        foreach (Effects item in allEffects)
            item.Stop();
    }
    public void StopEffect(string effectName)
    {
        foreach (Effects item in playingList)
        {
            if (item.TargetComponent.GetType().Name == effectName)
            {
                item.Stop();
                // Breaking right after Remove ends the foreach before the modified list is
                // enumerated again, which would throw.
                playingList.Remove(item);
                break;
            }
        }
        // The entry is stopped again through allEffects, so a name that is not in playingList is
        // still reset to its defaults.
        foreach (Effects item in allEffects)
        {
            if (item.TargetComponent.GetType().Name == effectName)
            {
                item.Stop();
                return;
            }
        }
    }

    public bool CheckIsPlaying(string effectName)
    {
        foreach (Effects item in playingList)
        {
            if (item.TargetComponent.GetType().Name == effectName)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Reports false for any effect that is not in playingList.
    /// </summary>
    public bool CheckIsPause(string effectName)
    {
        foreach (Effects item in playingList)
        {
            if (item.TargetComponent.GetType().Name == effectName)
                return item.isPaused;
        }
        return false;
    }

    public void PauseEffect(string effectName)
    {
        foreach (Effects item in playingList)
        {
            if (item.TargetComponent.GetType().Name == effectName)
            {
                item.Pause();
                return;
            }
        }
    }

    public void ResumeEffect(string effectName)
    {
        foreach (Effects item in playingList)
        {
            if (item.TargetComponent.GetType().Name == effectName)
            {
                item.Resume();
                return;
            }
        }
    }


    /// <summary>
    /// Names are collected first and stopped after the loop because StopEffect removes from
    /// playingList, which cannot change while it is being enumerated.
    /// </summary>
    public void FixedUpdate()
    {
        if (playingList.Count > 0)
        {
            List<string> needStop = new List<string>();
            foreach (Effects item in playingList)
            {
                // Only a one-shot that has ended (CheckIsNeedReplay stopped it, clearing
                // isPlayOnce) is removed; a repeat replays and stays in the list on its timer.
                bool wasPlayOnce = item.isPlayOnce;
                if (item.CheckIsNeedReplay() && item.autoRemoveFromPlayListWhenStop && wasPlayOnce && !item.isPlayOnce)
                    needStop.Add(item.TargetComponent.GetType().Name);
            }
            if(needStop.Count > 0)
            {
                foreach (string item in needStop)
                {
                    StopEffect(item);
                }
            }
        }
    }
}
