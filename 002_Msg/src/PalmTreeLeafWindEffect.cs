/*
 * On Start, each renderer material whose name contains replaceMaterialName is swapped for a
 * per-object copy, and the timer is armed. Whenever the RandomWind timer has expired, Update picks
 * a random WindSetting. It first lerps the copy's _MotionRange toward 0, then sets _MotionSpeed to
 * the target and lerps _MotionRange up to the target range. Once (speed, range) is within 0.02 of
 * the target, the pick is cleared and the timer rearmed. A bad timer setting raises TimeError,
 * which stops Update.
 */
using System.Collections.Generic;
using UnityEngine;

public class PalmTreeLeafWindEffect : MonoBehaviour
{
    /// <summary>
    /// Holds the last matching copy; if no material name matches, it stays null and Update fails
    /// when it reads from it.
    /// </summary>
    private Material material;
    public string replaceMaterialName;

    public enum TimeType
    {
        SameTimeMode,
        RandomRangeTimeMode
    }

    /// <summary>
    /// Seconds between wind changes in SameTimeMode; it must be above 0, otherwise TimeError is
    /// set.
    /// </summary>
    public float SameTime = 8;
    /// <summary>
    /// In RandomRangeTimeMode each wait is drawn from x to y seconds; the zero vector sets
    /// TimeError.
    /// </summary>
    public Vector2 RangeTime = Vector2.zero;
    public Timer<string> timer = new Timer<string>();

    [System.Serializable]
    public class WindSetting
    {
        /// <summary>
        /// A MotionSpeed of -1 marks that no setting is picked, and Update tests it to decide
        /// whether to pick a new one.
        /// </summary>
        public float MotionSpeed = -1;
        public float MotionRange = -1;
    }

    public List<WindSetting> WindSettings = new List<WindSetting>();

    public PalmTreeLeafWindEffect.TimeType timeType;

    public bool TimeError = false;

    public WindSetting currentPickWindSetting = new WindSetting();
    /// <summary>
    /// Divisor for the lerp factors. For example, a range of 0.4 with LerpStep 5 gives 0.08 per
    /// frame, never below minLerpSpeed.
    /// </summary>
    public float LerpStep = 5;
    private float lerpSetpSpeed = 0;
    private float lerpSetpRange = 0;
    public float minLerpSpeed = 0.002f;
    /// <summary>
    /// True while _MotionRange is being lowered toward 0 before the speed is switched.
    /// </summary>
    private bool resetRange = false;
    /// <summary>
    /// Holds the lerp factor for the ramp-up phase, not a range value.
    /// </summary>
    public float targetRange = 0;
    public void Start()
    {

        MeshRenderer renderer = GetComponent<MeshRenderer>();
        List<Material> nowMaterials = new List<Material>();
        for (int i = 0; i < renderer.materials.Length; i++)
        {
            if (renderer.materials[i].name.Contains(replaceMaterialName))
            {
                material = new Material(renderer.materials[i]);
                nowMaterials.Add(material);
            }
            else
            {
                nowMaterials.Add(renderer.materials[i]);
            }
        }
        // Both arrays get the new list so that the renderer draws with the per-object copy.
        renderer.materials = nowMaterials.ToArray();
        renderer.sharedMaterials = nowMaterials.ToArray();
        currentPickWindSetting = new WindSetting();
        ResetTimer();
    }

    public void Update()
    {
        if (TimeError)
        {
            return;
        }
        // The timer is not rearmed until the target is reached, so the transition runs every frame
        // once it has expired.
        if (timer.IsEndTime("RandomWind"))
        {
            if (WindSettings.Count == 0)
            {
                return;
            }
            if (currentPickWindSetting.MotionSpeed == -1)
            {
                currentPickWindSetting = WindSettings[Random.Range(0, WindSettings.Count)];
                // For example, with a current range of 0.4 and a target of 0.9, (0.9 - 0.4) / 5 =
                // 0.1 becomes the ramp-up factor.
                targetRange = Mathf.Max((Mathf.Max(material.GetFloat("_MotionRange"), currentPickWindSetting.MotionRange) - Mathf.Min(material.GetFloat("_MotionRange"), currentPickWindSetting.MotionRange)) / LerpStep, minLerpSpeed);
                if (!resetRange)
                {
                    resetRange = true;
                    // The ramp-down factor is fixed once per pick from the starting range, so each
                    // frame removes the same fraction of what is left.
                    lerpSetpRange = Mathf.Max(material.GetFloat("_MotionRange") / LerpStep, minLerpSpeed);
                }
            }
            else
            {
                float speed = material.GetFloat("_MotionSpeed");
                float range = material.GetFloat("_MotionRange");
                if (Vector2.Distance(new Vector2(speed, range),
                    new Vector2(currentPickWindSetting.MotionSpeed, currentPickWindSetting.MotionRange)) >= 0.02f)
                {
                    if (resetRange)
                    {
                        material.SetFloat("_MotionRange", Mathf.Lerp((float)range, 0, lerpSetpRange));
                        // This tests the range read before this frame's lerp, so the speed
                        // switches one frame after the range drops to 0.02 or less.
                        if (range <= 0.02f)
                        {
                            material.SetFloat("_MotionSpeed", currentPickWindSetting.MotionSpeed);
                            // From here, the else branch below lerps toward the target range with
                            // the ramp-up factor.
                            lerpSetpRange = targetRange;
                            resetRange = false;
                        }
                    }
                    else
                    {
                        material.SetFloat("_MotionRange", Mathf.Lerp(
                                                              (float)range,
                                                              (float)currentPickWindSetting.MotionRange,
                                                              (float)lerpSetpRange));
                    }
                }
                else
                {
                    // Going back to the -1 sentinel makes the next expiry pick a new setting.
                    currentPickWindSetting = new WindSetting();
                    ResetTimer();
                }
            }

        }
    }

    /// <summary>
    /// Any nonzero RangeTime is accepted; Random.Range(x, y) on floats returns a value between x
    /// and y, inclusive.
    /// </summary>
    void ResetTimer()
    {
        switch (timeType)
        {
            case TimeType.SameTimeMode:
                if (SameTime > 0)
                {
                    timer.SetTimerWithSeconds("RandomWind", SameTime, false);
                    TimeError = false;
                }
                else
                {
                    TimeError = true;
                }

                break;
            case TimeType.RandomRangeTimeMode:
                if (RangeTime != Vector2.zero)
                {
                    timer.SetTimerWithSeconds("RandomWind", Random.Range(RangeTime.x, RangeTime.y), false);
                    TimeError = false;
                }
                else
                {
                    TimeError = true;
                }

                break;
        }
    }
}
