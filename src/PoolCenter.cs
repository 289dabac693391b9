/*
 * Keeps one shared map from names to PoolManager spawn pools, filled lazily on first lookup.
 * Callers register prefabs with options given as strings, spawn instances by pool and prefab name,
 * and despawn them singly or all at once. Every method goes through GetSpawnPool, so each name
 * must exist in PoolManager.Pools.
 */
using System;
using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

public class PoolCenter
{
    //SpawnPool 数组
    public Dictionary<string, SpawnPool> poolArray = new Dictionary<string, SpawnPool>();

    //单例类控制
    private PoolCenter()
    {
    }

    private static PoolCenter _instance = null;

    public static PoolCenter GetInstance()
    {
        if (_instance == null)
        {
            _instance = new PoolCenter();
        }
        return _instance;
    }

    //使用 SpawnPool 处理
    public SpawnPool GetSpawnPool(string poolName)
    {
        if (!poolArray.ContainsKey(poolName))
        {
            // The first lookup of a name copies the pool reference into poolArray, and later calls
            // reuse it.
            poolArray.Add(poolName, PoolManager.Pools[poolName]);
        }
        return poolArray[poolName];
    }

    /// <summary>
    /// 添加缓冲池
    /// </summary>
    /// <param name="poolName">池子类型名称</param>
    /// <param name="prefab">添加的子对象</param>
    public void AddPool(string poolName, Transform prefab, Dictionary<string, string> argment)
    {
        PrefabPool pool = new PrefabPool(prefab);
        var spawnPool = GetSpawnPool(poolName);
        if (!spawnPool._perPrefabPoolOptions.Contains(pool))
        {
            //设置池子选项
            if (argment.ContainsKey("preloadAmount"))
            {
                // The value is parsed as an integer, so "5" gives 5, and non-numeric text makes
                // Int32.Parse throw before the pool is created.
                pool.preloadAmount = Int32.Parse(argment["preloadAmount"]);
            }
            if (argment.ContainsKey("limitAmount"))
            {
                pool.limitAmount = Int32.Parse(argment["limitAmount"]);
            }
            pool.limitInstances = true; //当这个值为false是，optionsamount无效
            pool.limitFIFO = false;
            pool.cullDespawned = false;
            spawnPool.CreatePrefabPool(pool);
        }
    }

    //从池中取出对象
    public Transform getObject(string spawnPoolName, string poolName)
    {
        return GetSpawnPool(spawnPoolName).Spawn(poolName);
    }

    //重复使用该方法clear
    public void clearObject(string spawnPoolName, int index = 0)
    {
        if (GetSpawnPool(spawnPoolName) && GetSpawnPool(spawnPoolName).Count > 0)
        {
            // Despawns the item at the highest index: with Count 3, index 2 goes back, so repeated
            // calls empty the pool from the end.
            GetSpawnPool(spawnPoolName).Despawn(GetSpawnPool(spawnPoolName)[GetSpawnPool(spawnPoolName).Count - 1]);
        }
    }

    //清除poolname池里的所用对象
    public void clearAllPool(string spawnPoolName)
    {
        GetSpawnPool(spawnPoolName).DespawnAll();
    }

    //清除 spawnPool
    public void clearAllSpawnPool(string spawnPoolName)
    {
        // Only the cached map is emptied, and the next lookup of any name refills it from
        // PoolManager.Pools.
        poolArray.Clear();
    }
}
