/*
 * Holds one tween target, its ease type and the property entries animated on it, and turns the
 * owning TweenLite's progress into per-property updates. Two static typed pools, capped at 128 per
 * type, recycle these objects and the property entries. Resetting an object returns its entries to
 * their pool. OnUpdate starts the entries on first use, applies eased progress each frame, and at
 * a loop end snaps them to their targets and reverses them when more loops follow. TweenObjIndData
 * adds its own duration, after which it asks its TweenLite to drop it.
 */
using System.Collections.Generic;
using UI.UICtrl.ObjPool;
using UnityEngine.UI;

namespace UI.UICtrl.Tween
{
    public class TweenObjData : IRecyclable
    {
        public static string autoKeyFlag = "AutoKeyFlag";
        public static int autoKeyIndex = 0;
        private static ObjTypePool<TweenObjData> freeTods = new ObjTypePool<TweenObjData>(128);
        private static void RecycleTweenObjData(TweenObjData tod)
        {
            freeTods.RecycleObj(tod);
        }
        /// <summary>
        /// A null target returns null, so callers must check before adding the result to a
        /// TweenLite. A null key is stored as null and replaced by an automatic key on first read.
        /// </summary>
        public static TweenObjData CreateTwObjData<T>(object obj, EEaseType easeType = EEaseType.linear, object key = null) where T : TweenObjData, new()
        {
            if (obj == null) return null;
            T tod = freeTods.GetObj<T>();
            tod.obj = obj;
            tod.easeType = easeType;
            tod.key = key;
            return tod;
        }

        private static ObjTypePool<TwProDataBase> tpdPool = new ObjTypePool<TwProDataBase>(128);
        public static T GetTweenProData<T>() where T : TwProDataBase, new()
        {
            return tpdPool.GetObj<T>();
        }
        private static void RecycleTweenProData(TwProDataBase tpd)
        {
            tpdPool.RecycleObj(tpd);
        }

        public TweenLite tweenLite;
        protected object m_key;
        public object obj;
        public EEaseType easeType;
        protected bool isStarted;
        public List<TwProDataBase> tweenPros = new List<TwProDataBase>();

        public TweenObjData()
        {
            ResetData();
        }

        /// <summary>
        /// Lazily assigns a unique key when none was set: the first keyless object read gets
        /// autoKeyFlag plus 0, the next plus 1, and so on. Two objects given the same explicit key
        /// replace each other in a TweenLite.
        /// </summary>
        public virtual object key
        {
            get
            {
                if (m_key == null)
                {
                    m_key = autoKeyFlag + autoKeyIndex.ToString();
                    ++autoKeyIndex;
                }
                return m_key;
            }
            set
            {
                m_key = value;
            }
        }

        public virtual void ResetData()
        {
            tweenLite = null;
            m_key = null;
            obj = null;
            easeType = EEaseType.linear;
            isStarted = false;
            // Property entries are owned by this object and go back to their pool here, so one
            // entry must not be shared between objects.
            foreach (var pd in tweenPros)
                RecycleTweenProData(pd);
            tweenPros.Clear();
        }

        public virtual void AddTweenProData(TwProDataBase data)
        {
            if (data == null) return;
            tweenPros.Add(data);
        }

        /// <summary>
        /// Stops work on UI behaviours that are already destroyed; any other object type is always
        /// allowed.
        /// </summary>
        protected virtual bool CanGoOn()
        {
            if (obj is UnityEngine.EventSystems.UIBehaviour)
            {
                if ((obj as UnityEngine.EventSystems.UIBehaviour).IsDestroyed())
                    return false;
            }
            return true;
        }

        public virtual void OnUpdate()
        {
            // If Start is refused because the target is destroyed, isStarted stays false and Start
            // is tried again on the next update.
            if (!isStarted) Start();
            // At a loop end the normal update is skipped, because OnEnd writes the exact targets
            // instead.
            if(tweenLite.isLoopEnd)
            {
                OnEnd();
                if (!tweenLite.isEnd && tweenLite.revertOnLoopEnd)
                    RevertValue();
            }
            else
                DoUpdate();
        }
        public virtual void Start()
        {
            if (!CanGoOn()) return;
            foreach (var pd in tweenPros)
            {
                if (pd != null)
                    pd.Start();
            }
            isStarted = true;
        }
        public virtual void DoUpdate()
        {
            if (!CanGoOn()) return;
            // Maps linear progress through the ease curve from 0 to 1. The field's enum is cast to
            // the global EEaseType that EaseUtils takes.
            float p = EaseUtils.Instance.GetValue(0, 1, tweenLite.pct, (global::EEaseType)easeType);
            foreach (var pd in tweenPros)
            {
                if (pd != null)
                    pd.Update(p);
            }
        }
        public virtual void OnEnd()
        {
            if (!CanGoOn()) return;
            foreach (var pd in tweenPros)
            {
                if (pd != null)
                    pd.OnEnd();
            }
        }
        public virtual void RevertValue()
        {
            foreach (var pd in tweenPros)
            {
                if (pd != null)
                    pd.RevertValue();
            }
        }

        public virtual void GiveUp()
        {
            tweenPros = null;
        }
        /// <summary>
        /// Returns this object to the typed pool, whose reset also recycles the property entries
        /// and clears the TweenLite link.
        /// </summary>
        public virtual void Recover()
        {
            RecycleTweenObjData(this);
        }
    }

    /// <summary>
    /// Keeps its own clock, started in its own Start rather than tied to the TweenLite's loop, so
    /// it can finish before the tween that carries it.
    /// </summary>
    public class TweenObjIndData : TweenObjData
    {
        public float time;
        public TweenObjCallBack funcOnEnd = null;
        public object attachParamOnEnd = null;
        protected float st = 0;
        protected float dt = 0;

        public override void ResetData()
        {
            time = 0;
            funcOnEnd = null;
            attachParamOnEnd = null;
            st = 0;
            dt = 0;
            base.ResetData();
        }

        public override void Start()
        {
            st = UnityEngine.Time.time;
            base.Start();
        }
        public override void DoUpdate()
        {
            base.DoUpdate();
            dt = UnityEngine.Time.time - st;
            // A time of zero or less never ends it this way. Example: with time 1 and a start at
            // 5.0, the first update at or after 6.0 fires the callback and queues the key.
            // TweenLite removes the entry after the current pass.
            if(time > 0 && dt >= time)
            {
                if (funcOnEnd != null)
                    funcOnEnd(tweenLite, this, attachParamOnEnd);
                if (tweenLite != null)
                    tweenLite.SetObjDataEnd(this);
            }
        }
    }
}
