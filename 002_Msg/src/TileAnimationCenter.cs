/*
 * Advances the frames of registered tiles from Update. Shared tiles are grouped by sprite key,
 * with one frame index and one last-change time per key, so every tile with that key stays in
 * step. Unshared tiles each keep their own time, keyed by game-object id, and step their own
 * frame. Each step waits for the current frame's duration, measured from the last change.
 */
using System.Collections.Generic;
using UnityEngine;

public class TileAnimationCenter : MonoBehaviour
{
    public static TileAnimationCenter Instance;

    public void Awake()
    {
        Instance = this;
    }

    private Dictionary<int, int> shareIndexAnimationPlayIndexDic = new Dictionary<int, int>();
    private Dictionary<int, float> shareIndexLastUpdateTimeDic = new Dictionary<int, float>();

    public List<TileAnimation> shareIndexAnimationList = new List<TileAnimation>();

    private Dictionary<int, float> unShareIndexLastUpdateTimeDic = new Dictionary<int, float>();

    public List<TileAnimation> unShareIndexAnimationList = new List<TileAnimation>();


    public void InputTarget(TileAnimation newTarget, bool useShareAnimationIndex)
    {
        if (useShareAnimationIndex)
        {
            // The first tile registered under a key seeds the shared index from its own index and
            // starts the timer now. Later tiles with that key join the running sequence.
            if (!shareIndexAnimationPlayIndexDic.ContainsKey(newTarget.spriteKey))
            {
                shareIndexAnimationPlayIndexDic.Add(newTarget.spriteKey, newTarget.lastPlayIndex);

                shareIndexLastUpdateTimeDic.Add(newTarget.spriteKey, Time.time);
            }

            if (!shareIndexAnimationList.Contains(newTarget))
            {
                shareIndexAnimationList.Add(newTarget);
            }
        }
        else
        {
            if (!unShareIndexLastUpdateTimeDic.ContainsKey(newTarget.gameObject.GetInstanceID()))
            {
                unShareIndexLastUpdateTimeDic.Add(newTarget.gameObject.GetInstanceID(), Time.time);
            }

            unShareIndexAnimationList.Add(newTarget);
        }
    }

    public void RemoveTarget(TileAnimation newTarget, bool useShareAnimationIndex)
    {
        // For shared tiles only the list entry is removed. The key's index and time stay, so a
        // returning tile resumes from the stored frame.
        if (useShareAnimationIndex)
        {
            if (shareIndexAnimationList.Contains(newTarget))
            {
                shareIndexAnimationList.Remove(newTarget);
            }
        }
        else
        {
            if (unShareIndexLastUpdateTimeDic.ContainsKey(newTarget.gameObject.GetInstanceID()))
            {
                unShareIndexLastUpdateTimeDic.Remove(newTarget.gameObject.GetInstanceID());
            }

            if (unShareIndexAnimationList.Contains(newTarget))
            {
                unShareIndexAnimationList.Remove(newTarget);
            }
        }
    }

    public void Update()
    {
        var nowTime = Time.time;

        if (unShareIndexAnimationList.Count > 0)
        {
            for (int i = 0; i < unShareIndexAnimationList.Count; i++)
            {
                var nowId = unShareIndexAnimationList[i].gameObject.GetInstanceID();

                if (nowTime - unShareIndexLastUpdateTimeDic[nowId] >= unShareIndexAnimationList[i].currentDuration())
                {
                    // The timer restarts at the current time rather than adding the duration. For
                    // example, duration 0.2, last change 10.0 and now 10.25 give one step and a
                    // new start of 10.25.
                    unShareIndexLastUpdateTimeDic[nowId] = Time.time;
                    unShareIndexAnimationList[i].PlayNextSprite();
                }
            }
        }


        if (shareIndexAnimationList.Count > 0)
        {
            for (int i = 0; i < shareIndexAnimationList.Count; i++)
            {
                // Destroyed tiles compare equal to null and are dropped, and i is stepped back so
                // the next entry is not skipped.
                if (shareIndexAnimationList[i] == null)
                {
                    shareIndexAnimationList.RemoveAt(i);
                    i--;
                    continue;
                }

                var nowId = shareIndexAnimationList[i].spriteKey;

                // The first tile of a key to pass its duration moves the key on and resets its
                // time. Other tiles of that key later in this frame therefore find the timer just
                // reset.
                if (nowTime - shareIndexLastUpdateTimeDic[nowId] >= shareIndexAnimationList[i].currentDuration())
                {
                    shareIndexLastUpdateTimeDic[nowId] = Time.time;
                    shareIndexAnimationPlayIndexDic[nowId] += 1;
                    // Wrapping uses the frame count of the tile being checked.
                    if(shareIndexAnimationPlayIndexDic[nowId] >= shareIndexAnimationList[i].spriteAnimationInfo.Length)
                    {
                        shareIndexAnimationPlayIndexDic[nowId] = 0;
                    }
                }
                // Every shared tile is set to its key's index each frame, whether or not the key
                // moved.
                shareIndexAnimationList[i].UpdateSpriteByTargetPlayIndex(shareIndexAnimationPlayIndexDic[nowId]);
            }
        }


    }
}
