/*
 * Keeps a registry of FlockControl objects under caller-chosen IDs, taking them from and returning
 * them to FlockPool. CreateFlock gets a pooled control for a path, configures it, runs InitData
 * then LoadItem, and registers it. Removal unregisters by reference and then either recycles the
 * control into the pool with its item count zeroed or releases it. The clear methods only forward
 * to the pool.
 */
using System.Collections.Generic;
using Flock;
using UnityEngine;

public class FlockManager
{
    static private FlockManager s_instance = null;

    //存储所有创建出的Flock 索引为ID
    private Dictionary<int, FlockControl> m_FlockDic = new Dictionary<int, FlockControl>();

    public FlockManager()
    {

    }

    public static FlockManager Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new FlockManager();
            }
            return s_instance;
        }
    }

    /// <summary>
    /// 创建一个群居类 要给他一个ID
    /// </summary>
    /// <param name="id"></param>
    /// <param name="path"></param>
    /// <param name="pos"></param>
    /// <param name="size"></param>
    /// <param name="speed"></param>
    /// <param name="maxLayer"></param>
    /// <param name="minLayer"></param>
    /// <param name="count"></param>
    /// <returns></returns>
    public FlockControl CreateFlock(int id, string path, Vector3 pos, Vector3 size, float speed, string maxLayer, string minLayer, int count = 0)
    {
        // The pool is asked by item path, so controls are shared per path.
        FlockControl fc = FlockPool.Instance.GetFlackControl(path);
        fc.gameObject.transform.position = pos;
        fc.MaxYLayer = maxLayer;
        fc.MinYLayer = minLayer;
        fc.Speed = speed;
        fc.Item_path = path;
        fc.BoundSize = size;
        fc.item_count = count;
        fc.InitData();
        fc.LoadItem();
        // The indexer overwrites: a control already under this id drops out of the registry
        // without going back to the pool.
        m_FlockDic[id] = fc;
        return fc;
    }

    /// <summary>
    /// 利用一个ID拿出FlockControl
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public FlockControl GetFlockByID(int id)
    {
        FlockControl fc = null;
        // An unknown id gives null.
        if (m_FlockDic.TryGetValue(id, out fc))
        {
            return fc;
        }

        return null;
    }

    /// <summary>
    /// 回收一个Flock 其实就相当于暂时不适用
    /// </summary>
    /// <param name="fc"></param>
    public void RemoveFlock(FlockControl fc)
    {
        if (fc == null)
        {
            return;
        }
        RemoveFromDic(fc);
        // The item count is zeroed before the control returns to the pool.
        fc.SetItemCount(0);
        FlockPool.Instance.RecoveryFlackControl(fc);
    }

    /// <summary>
    /// 关闭Flock功能
    /// </summary>
    /// <param name="fc"></param>
    public void DestoryFlock(FlockControl fc)
    {
        if (fc == null)
        {
            return;
        }
        RemoveFromDic(fc);
        // Release is called instead of returning the control to the pool.
        fc.Release();
    }

    private void RemoveFromDic(FlockControl fc)
    {
        // Keys are gathered first because removing from a Dictionary while enumerating it throws;
        // a control registered under several ids loses all of them.
        List<int> keys = new List<int>();
        foreach (KeyValuePair<int, FlockControl> pair in m_FlockDic)
        {
            if (object.ReferenceEquals(pair.Value, fc))
            {
                keys.Add(pair.Key);
            }
        }
        foreach (int key in keys)
        {
            m_FlockDic.Remove(key);
        }
    }

    /// <summary>
    /// 清空某一项对象池
    /// </summary>
    /// <param name="path"></param>
    public void ClearFlockPoll(string path)
    {
        // Both the control pool and the item pool for this path are cleared.
        FlockPool.Instance.ClearFlockControlPool(path);
        FlockPool.Instance.ClearFlockItemPool(path);
    }

    //清空所有对象池中的所有Flock喵
    public void ClearAllFlockPoll()
    {
        FlockPool.Instance.ClearAllPoll();
    }
}
