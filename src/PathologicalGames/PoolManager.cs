/*
 * Gives global access to SpawnPool objects through one static dictionary, and wraps GameObject
 * activation calls.
 */
namespace PathologicalGames
{
    using UnityEngine;

    /// <summary>
    /// A simple, Singleton-like class for accessing SpawnPool objects. Pools
    /// are accesable with PoolManager.Pools[pool_name_or_id_here] via the Item property indexer.
    /// </summary>
    public static class PoolManager
    {
        /// <summary>
        /// readonly fixes only the dictionary reference, so pools can still be added and removed.
        /// </summary>
        public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
    }

    /// <summary>
    /// Wraps generally useful methods for handling pools and pooled instances
    /// </summary>
    public static class PoolManagerUtils
    {
        #region Static Methods

        /// <summary>
        /// Calls obj.SetActive(state).
        /// </summary>
        internal static void SetActive(GameObject obj, bool state)
        {
            obj.SetActive(state);
        }

        /// <summary>
        /// Returns true if givin GameObject is active in the scene.
        /// </summary>
        internal static bool activeInHierarchy(GameObject obj)
        {
            // This is false whenever any parent is inactive, even if obj itself is active.
            return obj.activeInHierarchy;
        }

        #endregion
    }
}
