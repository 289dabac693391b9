/*
 * Stand-in for the pool classes of PathologicalGames (PoolManager): SpawnPool, PrefabPool and
 * SpawnPoolsDict. A SpawnPool registers itself in PoolManager.Pools under its object's name, spawns
 * instances of its prefabs by name under its own transform, reusing despawned ones, and despawns
 * them by deactivating them.
 */
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public class PrefabPool
    {
        public Transform prefab;
        public int preloadAmount = 1;
        public bool limitInstances;
        public int limitAmount = 100;
        public bool limitFIFO;
        public bool cullDespawned;
        internal readonly List<Transform> despawned = new List<Transform>();

        public PrefabPool(Transform prefab) { this.prefab = prefab; }

        public override bool Equals(object obj) { return obj is PrefabPool p && p.prefab == prefab; }
        public override int GetHashCode() { return prefab == null ? 0 : prefab.GetHashCode(); }
    }

    public class SpawnPoolsDict : Dictionary<string, SpawnPool>
    {
        internal void Add(SpawnPool pool)
        {
            if (ContainsKey(pool.name))
            {
                Debug.LogError("A pool with the name " + pool.name + " already exists");
                return;
            }
            Add(pool.name, pool);
        }
    }

    public class SpawnPool : MonoBehaviour
    {
        public bool dontDestroyOnLoad;
        public List<PrefabPool> _perPrefabPoolOptions = new List<PrefabPool>();
        private readonly List<Transform> spawned = new List<Transform>();

        void Awake()
        {
            if (dontDestroyOnLoad) DontDestroyOnLoad(gameObject);
            // Nothing takes the pool out of PoolManager.Pools again, unlike PoolManager, where a
            // destroyed pool removes itself; a later pool with the same name, as after a scene
            // reload, is refused with an error.
            PoolManager.Pools.Add(this);
        }

        public int Count { get { return spawned.Count; } }
        public Transform this[int index] { get { return spawned[index]; } }

        /// <summary>
        /// Only the options are stored: no instances are preloaded, and limitFIFO and cullDespawned
        /// have no effect.
        /// </summary>
        public void CreatePrefabPool(PrefabPool prefabPool)
        {
            if (!_perPrefabPoolOptions.Contains(prefabPool)) _perPrefabPoolOptions.Add(prefabPool);
        }

        public Transform Spawn(string prefabName)
        {
            PrefabPool pool = _perPrefabPoolOptions.Find(p => p.prefab.name == prefabName);
            if (pool == null)
            {
                Debug.LogError(name + ": no prefab named " + prefabName);
                return null;
            }
            Transform inst;
            if (pool.despawned.Count > 0)
            {
                inst = pool.despawned[0];
                pool.despawned.RemoveAt(0);
            }
            else
            {
                if (pool.limitInstances && spawned.FindAll(t => t.name == prefabName + "(Clone)").Count >= pool.limitAmount) return null;
                inst = Instantiate(pool.prefab, transform);
            }
            spawned.Add(inst);
            inst.gameObject.SetActive(true);
            return inst;
        }

        public void Despawn(Transform instance)
        {
            if (!spawned.Remove(instance)) return;
            instance.gameObject.SetActive(false);
            PrefabPool pool = _perPrefabPoolOptions.Find(p => p.prefab.name + "(Clone)" == instance.name);
            if (pool != null) pool.despawned.Add(instance);
        }

        public void DespawnAll()
        {
            foreach (Transform t in spawned.ToArray()) Despawn(t);
        }
    }
}
