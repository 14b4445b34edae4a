/*
 * Pools empty GameObjects in per-type stacks and spreads their destruction over update ticks.
 * GetGameObject pops a pooled object for the given type, or creates a new one that is kept across
 * scene loads. RecoverNode resets a returned object, then pushes it back or queues it for
 * destruction when it cannot be pooled or its stack is full. Init registers Update with
 * LogicBaseGlobal, and only Update drains the destroy queue, so Init must run before queued
 * objects are ever destroyed. Clear destroys only pooled objects and leaves the destroy queue
 * alone.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Logic.Mono
{
    //对象池
    public class GameObjectPool
    {
        public static GameObjectPool s_Instance = null;
        public static GameObjectPool Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new GameObjectPool();
                return s_Instance;
            }
        }

        /// <summary>
        /// Keyed by the caller's type string. Both GetGameObject and RecoverNode create a stack on
        /// first use, so an unknown type never fails.
        /// </summary>
        protected Dictionary<string, Stack<GameObject>> m_skGames = new Dictionary<string, Stack<GameObject>>();

        /// <summary>
        /// Cap for each type's stack; objects returned beyond it go to the destroy queue. It can
        /// only be set, and a lower cap does not trim stacks that are already larger.
        /// </summary>
        protected int m_iMaxGames = 30;
        public int iMaxGames
        {
            set { m_iMaxGames = value; }
        }

        /// <summary>
        /// Objects waiting to be destroyed; Update removes them a few at a time instead of
        /// RecoverNode destroying them at once.
        /// </summary>
        protected Queue<GameObject> m_queDestorys = new Queue<GameObject>();
        public void Init()
        {
            LogicBaseGlobal.RegisterUpdate(Update, "GameObjectPool");
        }
        public GameObject GetGameObject(string type)
        {
            Stack<GameObject> skGames = null;
            if (!m_skGames.TryGetValue(type, out skGames))
            {
                skGames = new Stack<GameObject>();
                m_skGames[type] = skGames;
            }
            GameObject go = null;
            if (skGames.Count > 0)
            {
                go = skGames.Pop();
            }
            else
            {
                // Every new object is a bare GameObject, whatever type was asked for.
                go = new GameObject();
                GameObject.DontDestroyOnLoad(go);
            }
            return go;
        }
        public void RecoverNode(GameObject go, bool canPool, string type)
        {
            if (canPool)
            {
                // Resets layer and scale so the next GetGameObject caller gets the object in a
                // default state; the assert below requires all children to be removed before the
                // object is returned.
                GlobalData.SetLayerRecursively(go, LayerMask.NameToLayer("Default"));
                go.transform.localScale = new Vector3(1, 1, 1);
                GameObject.DontDestroyOnLoad(go);
                LogSystem.Instance.Assert(go.transform.childCount == 0, go.transform.childCount == 0 ? "" : "Recover node is dirty." + type + " " + go.transform.GetChild(0).name + " " + go.name);
                Stack<GameObject> skGames = null;
                if (!m_skGames.TryGetValue(type, out skGames))
                {
                    skGames = new Stack<GameObject>();
                    m_skGames[type] = skGames;
                }
                if (skGames.Count >= m_iMaxGames)
                {
                    m_queDestorys.Enqueue(go);
                    
                }
                else
                {
                    skGames.Push(go);
                }
            }
            else
            {
                m_queDestorys.Enqueue(go);
            }
        }
        public void Update()
        {
            if (m_queDestorys.Count > 0)
            {
                // A large backlog is cut down to four in one tick: with 12 queued, i runs from 7
                // to 0 and destroys 8. Ten or fewer are destroyed one per tick.
                if (m_queDestorys.Count > 10)
                {
                    for (int i = m_queDestorys.Count - 5; i >= 0; i--)
                    {
                        if (m_queDestorys.Count == 0)
                            break;
                        GameObject go = m_queDestorys.Dequeue();
                        // An entry may already have been destroyed elsewhere, which Unity reports
                        // as null, so it is skipped.
                        if (go != null)
                            GameObject.DestroyImmediate(go);
                    }
                }
                else
                {
                    GameObject go = m_queDestorys.Dequeue();
                    if (go != null)
                        GameObject.DestroyImmediate(go);
                }

            }
        }
        public void Clear()
        {
            foreach (KeyValuePair<string, Stack<GameObject>> pair in m_skGames)
            {
                Stack<GameObject> skGames = pair.Value;
                while (skGames.Count > 0)
                {
                    GameObject.DestroyImmediate(skGames.Pop());
                }
            }
            m_skGames.Clear();
            m_skGames = new Dictionary<string, Stack<GameObject>>();
        }
    }
}
