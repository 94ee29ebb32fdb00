/*
 * Spawns pooled objects at random points inside a collider's bounds, either one of each prototype
 * or one random prototype per wave. Waves repeat every PerSpawnTime seconds for SpawnTimes waves,
 * or forever with -1. Spawned objects return to their pool when their animation ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomRangeSpawner : MonoBehaviour
{
    public Collider SpawnArea;
    public float lastSpawnTime;
    public float PerSpawnTime;
    [Header("何回再生する -1=無限")]
    public int SpawnTimes;
    [Header("AnimationEndでGameobjectを消滅する（自動追加）")]
    public bool useAnimationEndToReleaseObject = true;
    public bool useRandomSpawnObject;
    public List<PoolBehaviour> SpawnObjects = new List<PoolBehaviour>();
    // Start is called before the first frame update
    public void Start()
    {
        // Disabling stops Update, and DoSpawn below is skipped because it reads SpawnArea.
        if (!SpawnArea)
        {
            enabled = false;
            return;
        }
        DoSpawn();
    }

    // Update is called once per frame
    public void Update()
    {
        // Example: SpawnTimes 3 spawns once in Start and twice here, and the count reaching 0
        // disables the component; a starting value of 0 still spawns once in Start.
        if (((Time.time - lastSpawnTime) >= PerSpawnTime))
        {
            if (SpawnTimes > 0 || SpawnTimes == -1)
                DoSpawn();
        }
    }

    public void DoSpawn()
    {
        int l = SpawnObjects.Count;

        if (useRandomSpawnObject)
            l = 1;

        for (int i = 0; i < l; i++)
        {
            int randomIndex = UnityEngine.Random.Range(0, SpawnObjects.Count);

            GameObject target = useRandomSpawnObject ? SpawnObjects[randomIndex].LoadOrCreate() : SpawnObjects[i].LoadOrCreate();
            target.SetActive(false);
            if (useAnimationEndToReleaseObject)
            {
                SimpleAnimplayer anim = target.GetComponentInChildren<SimpleAnimplayer>();
                if (anim != null)
                {
                    // Clearing first keeps a reused pooled object from gathering one release
                    // handler per spawn.
                    anim.AnimationEndEvent.RemoveAllListeners();
                    anim.AnimationEndEvent.AddListener(() =>
                    {
                        Release(target);
                    });
                }
            }
            target.transform.SetParent(SpawnArea.transform);
            Vector3 v = SpawnArea.transform.position;
            // Offsets are taken from the bounds size around the transform position, not around
            // bounds.center.
            v += new Vector3(UnityEngine.Random.Range(-SpawnArea.bounds.size.x / 2, SpawnArea.bounds.size.x / 2), UnityEngine.Random.Range(-SpawnArea.bounds.size.y / 2, SpawnArea.bounds.size.y / 2), UnityEngine.Random.Range(-SpawnArea.bounds.size.z / 2, SpawnArea.bounds.size.z / 2));
            target.transform.position = v;
            target.SetActive(true);

        }

        if (SpawnTimes > 0)
            SpawnTimes -= 1;
        if (SpawnTimes == 0)
            enabled = false;

        lastSpawnTime = Time.time;
    }

    /// <summary>
    /// Returns the object to the first prototype whose name its own name contains, so list order
    /// decides when one prototype name contains another.
    /// </summary>
    public void Release(GameObject target)
    {
        for (int i = 0; i < SpawnObjects.Count; i++)
        {
            if (target.name.Contains(SpawnObjects[i].name))
            {
                SpawnObjects[i].Release(target);
                return;
            }
        }
    }
}
