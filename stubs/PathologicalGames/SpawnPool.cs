// Replacement for the PathologicalGames pooling asset (PoolManager, SpawnPool), which is not served
// anywhere: a SpawnPool registers itself under its pool name, and Spawn puts a copy of the prefab
// into the scene at the given pose.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    public class SpawnPool : MonoBehaviour
    {
        public string poolName;

        public virtual void Awake()
        {
            PoolManager.Pools[poolName] = this;
        }

        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            return (Transform)Instantiate(prefab, pos, rot);
        }
    }
}
