/*
 * Pooled tap effect. Init records the current real time and the pool and starts the particle, and
 * Update hands the object back to that pool once more than two seconds of real time have passed.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class TapEffect : MonoBehaviour
{
    public ParticleSystem Particle;

    private float startAt_;
    private PoolBehaviour pool_;

    public void Init(PoolBehaviour pool)
    {
        startAt_ = Time.realtimeSinceStartup;
        pool_ = pool;

        if (Particle != null)
        {
            Particle.Play();
        }
    }

    private void Update()
    {
        var now = Time.realtimeSinceStartup;
        if (now > startAt_ + 2 && pool_ != null)
        {
            pool_.Release(this.gameObject);
        }
    }
}
