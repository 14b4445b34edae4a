/*
 * Recycles FlockControl and FlockItem components, each on its own GameObject, in per-path stacks
 * held by a lazily created singleton. Get pops a pooled instance and reactivates it, or builds a
 * new GameObject with the component when that path's stack is empty, and then stamps the path on
 * it. Recovery later uses that stamped path to find the stack; it deactivates and pushes the
 * object while the stack is under its cap and destroys it otherwise. The Clear methods destroy
 * only the objects sitting in the stacks and drop the path entries.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace Flock
{
public class FlockPool
{
    private static FlockPool s_instance;
    public static FlockPool Instance
    {
        get
        {
            if(s_instance == null )
            {
                s_instance = new FlockPool();
            }

            return s_instance;
        }
    }

    //池对象
    Dictionary<string, Stack<FlockControl>> m_FCPool;
    Dictionary<string, Stack<FlockItem>> m_FIPool;

    public FlockPool()
    {
        m_FCPool = new Dictionary<string, Stack<FlockControl>>();
        m_FIPool = new Dictionary<string, Stack<FlockItem>>();

    }


    #region flockcontrol
    //获取游戏对象
    public FlockControl GetFlackControl(string path)
    {
        FlockControl fc = null;
        GameObject unitGO = null;

        Stack<FlockControl> stack;
        if (!m_FCPool.TryGetValue(path, out stack))
        {
            stack = new Stack<FlockControl>();
            // Registering the empty stack here is what lets RecoveryFlackControl later accept
            // objects of this path; without a stack entry it does nothing with them.
            m_FCPool[path] = stack;
        }

        if (stack.Count == 0)
        {
            unitGO = new GameObject();
            fc = unitGO.AddComponent<FlockControl>();
        }
        else
        {
            fc = stack.Pop();
            fc.gameObject.SetActive(true);
        }

        fc.Item_path = path;
        return fc;
    }

    public void RecoveryFlackControl(FlockControl fc)
    {
        if (fc == null)
            return;

        Stack<FlockControl> list = null;
        m_FCPool.TryGetValue(fc.Item_path, out list);

        // The Contains check keeps an object that is recovered twice from being pushed twice and
        // then handed out to two callers; it is a linear scan of the stack.
        if (list != null && !list.Contains(fc))
        {
            // At most 30 controls are kept per path; beyond that the control is released and its
            // GameObject destroyed.
            if (list.Count < 30)
            {
                fc.Free();
                //不要将控件挂到pool上，GameObjectPool只管里面包含 GameObject,系统添加，卸载时会有异常
                fc.gameObject.SetActive(false);
                list.Push(fc);
            }
            else
            {
                fc.Release();
                UnityEngine.Object.Destroy(fc.gameObject);
            }
        }
    }
    #endregion

    #region flockitem
    public FlockItem GetFlackItem(string path)
    {
        FlockItem fi = null;
        GameObject unitGO = null;

        Stack<FlockItem> stack;
        if (!m_FIPool.TryGetValue(path, out stack))
        {
            stack = new Stack<FlockItem>();
            m_FIPool[path] = stack;
        }

        if (stack.Count == 0)
        {
            unitGO = new GameObject();
            fi = unitGO.AddComponent<FlockItem>();
        }
        else
        {
            fi = stack.Pop();
            fi.gameObject.SetActive(true);
        }

        fi.m_ItemPath = path;
        return fi;
    }

    public void RecoveryFlackItem(FlockItem fi)
    {
        if (fi == null)
            return;

        Stack<FlockItem> list = null;
        m_FIPool.TryGetValue(fi.m_ItemPath, out list);

        if (list != null && !list.Contains(fi))
        {
            // Items allow a deeper stack of 100 per path and get no Free or Release call.
            if (list.Count < 100)
            {              
                //不要将控件挂到pool上，GameObjectPool只管里面包含 GameObject,系统添加，卸载时会有异常
                fi.gameObject.SetActive(false);
                list.Push(fi);
            }
            else
            {
                UnityEngine.Object.Destroy(fi.gameObject);
            }
        }
    }
    #endregion

    // clear pool
    public void ClearFlockControlPool(string path)
    {
        Stack<FlockControl> list = null;
        m_FCPool.TryGetValue(path, out list);
        if (list != null)
        {
            foreach (FlockControl go in list)
            {
                UnityEngine.Object.Destroy(go.gameObject);
            }
        }
        // Objects currently handed out for this path are not destroyed; once the entry is removed,
        // recovering them later finds no stack and leaves them untouched.
        m_FCPool.Remove(path);
    }

    public void ClearFlockItemPool(string path)
    {
        Stack<FlockItem> list = null;
        m_FIPool.TryGetValue(path, out list);
        if (list != null)
        {
            foreach (FlockItem go in list)
            {
                UnityEngine.Object.Destroy(go.gameObject);
            }
        }
        m_FIPool.Remove(path);
    }

    public void ClearAllPoll()
    {
        if (m_FCPool.Count > 0)
        {
            // The keys are copied first because ClearFlockControlPool removes entries from the
            // dictionary, which would invalidate a live enumeration over it.
            List<string> keys = new List<string>(m_FCPool.Keys);
            foreach (string key in keys)
            {
                ClearFlockControlPool(key);
            }

            m_FCPool = new Dictionary<string, Stack<FlockControl>>();
        }

        List<string> itemKeys = new List<string>(m_FIPool.Keys);
        foreach (string key in itemKeys)
        {
            ClearFlockItemPool(key);
        }
        m_FIPool = new Dictionary<string, Stack<FlockItem>>();
    }

}
}
