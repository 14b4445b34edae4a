/*
 * A timed tween that drives a set of TweenObjData entries, with instances drawn from a static pool
 * of up to 128. Start stamps the start time, registers with the global tween manager and runs the
 * first update; after that the manager calls OnUpdate every frame. OnUpdate turns elapsed time
 * into progress pct, lets each entry apply it, and fires the update, loop-end and end callbacks.
 * It then either restarts for the next loop or disposes. Dispose returns the entries to their pool
 * and queues this tween for removal; the manager then recycles it through RecycleTweenLite.
 */
using System.Collections.Generic;
using UI.UICtrl.ObjPool;

namespace UI.UICtrl.Tween
{
    public class TweenLite : IRecyclable
    {
        private static ObjPool<TweenLite> freeItems = new ObjPool<TweenLite>(128);
        public static TweenLite Get1TweenLite()
        {
            return freeItems.GetObj();
        }
        public static void RecycleTweenLite(TweenLite tl)
        {
            freeItems.RecycleObj(tl);
        }

        /// <summary>
        /// Set by Dispose and checked throughout OnUpdate, so a tween disposed from inside a
        /// callback stops at once. ResetData clears it again when the pool reuses the object.
        /// </summary>
        protected bool isDisposed = false;
        public float time = 0;
        public float delay = 0;
        /// <summary>
        /// Number of loops to run; zero or a negative value loops without end.
        /// </summary>
        public int loopNum = 1;
        public TweenCallBack funcOnEnd = null;
        public object attachParamOnEnd = null;
        public TweenCallBack funcOnLoopEnd = null;
        public object attachParamOnLoopEnd = null;
        public TweenCallBack funcOnUpdate = null;
        public object attachParamOnUpdate = null;
        /// <summary>
        /// When true, each entry swaps its start and target at every loop end except the last, so
        /// successive loops alternate direction.
        /// </summary>
        public bool revertOnLoopEnd = true;
        protected float st = 0;
        protected float dt = 0;
        public float pct = 0;
        public bool objStarted = false;
        public int curLoopNum = 0;
        public bool isLoopEnd = false;
        public bool isEnd = false;

        /// <summary>
        /// Holds one entry per TweenObjData.key. clearTods queues keys to remove outside the
        /// enumeration of this dictionary.
        /// </summary>
        protected Dictionary<object, TweenObjData> tods = new Dictionary<object, TweenObjData>();
        protected List<object> clearTods = new List<object>();
        public TweenLite()
        {
            ResetData();
        }

        public virtual void ResetData()
        {
            isDisposed = false;
            time = 0;
            delay = 0;
            loopNum = 1;
            funcOnEnd = null;
            attachParamOnEnd = null;
            funcOnLoopEnd = null;
            attachParamOnLoopEnd = null;
            funcOnUpdate = null;
            attachParamOnUpdate = null;
            revertOnLoopEnd = true;

            st = 0;
            dt = 0;
            pct = 0;
            objStarted = false;
            curLoopNum = 0;
            isLoopEnd = false;
            isEnd = false;

            tods.Clear();
            clearTods.Clear();
        }

        public virtual int objDataNum
        {
            get { return tods.Count; }
        }
        /// <summary>
        /// Adding a different entry under an existing key first recovers the old entry into its
        /// pool. Re-adding the same entry changes nothing except the back-reference. Returns this
        /// for chaining.
        /// </summary>
        public virtual TweenLite AddObjData(TweenObjData tod)
        {
            TweenObjData cTOD = null;
            tods.TryGetValue(tod.key, out cTOD);
            if (tod != cTOD)
            {
                if(cTOD != null)
                {
                    tods.Remove(tod.key);
                    cTOD.Recover();
                }
                tods.Add(tod.key, tod);
            }
            tod.tweenLite = this;
            return this;
        }
        public virtual void RemoveObjData(TweenObjData tod)
        {
            if (tod == null) return;
            TweenObjData cTOD = null;
            tods.TryGetValue(tod.key, out cTOD);
            if(tod == cTOD)
            {
                tods.Remove(tod.key);
                cTOD.Recover();
            }
                
        }
        public virtual void RemoveObjDataKey(object key)
        {
            if (key == null) return;
            TweenObjData tod = null;
            tods.TryGetValue(key, out tod);
            if (tod == null) return;

            tods.Remove(key);
            tod.Recover();
        }

        /// <summary>
        /// Removal is deferred. TweenObjIndData calls this from its own update while tods is being
        /// enumerated, and removing a key there would invalidate that enumeration. DoClearTods
        /// handles the queued key later.
        /// </summary>
        public virtual void SetObjDataEnd(TweenObjData tod)
        {
            if (tod == null || tod.key == null) return;
            clearTods.Add(tod.key);
        }

        /// <summary>
        /// The immediate OnUpdate applies the first frame now instead of waiting for the next tick.
        /// With a delay it returns early, because elapsed time is still negative.
        /// </summary>
        public virtual TweenLite Start()
        {
            ReStart();
            IU.tweenMgr.Add2Update(this);
            OnUpdate();
            return this;
        }
        protected virtual void ReStart()
        {
            pct = 0;
            // ReStart also runs between loops, so every loop, not only the first, waits delay
            // seconds.
            st = UnityEngine.Time.time + delay;
            dt = 0;
        }

        /// <summary>
        /// Example: time 2, delay 0.5 and Start at Time.time 10 give st 10.5. At 11.5, dt is 1 and
        /// pct 0.5. At 12.6, dt passes time, pct becomes 1 and the loop ends. With time 0, the
        /// first non-negative dt already ends the loop, so pct never divides by zero.
        /// </summary>
        public virtual void OnUpdate()
        {
            if (isDisposed) return;
            dt = UnityEngine.Time.time - st;
            if (dt < 0) return;
            isLoopEnd = false;
            isEnd = false;
            if (dt >= time)
            {
                pct = 1;
                ++curLoopNum;
                isLoopEnd = true;
                // With loopNum 3, the third loop end sets isEnd; with 0 it never does.
                if (loopNum > 0 && curLoopNum >= loopNum)
                    isEnd = true;
            }
            else
                pct = dt / time;

            // The queue is cleared both before and after the entry pass, so keys queued by
            // SetObjDataEnd during the pass are removed in the same frame.
            DoClearTods();
            foreach(var kvPair in tods)
            {
                if (kvPair.Value != null)
                    kvPair.Value.OnUpdate();
                // A callback inside an entry may have disposed this tween; stop before touching
                // anything else.
                if (isDisposed) return;
            }
            DoClearTods();

            if (funcOnUpdate != null)
                funcOnUpdate(this, attachParamOnUpdate);

            if (!objStarted)
                objStarted = true;

            if (isLoopEnd && funcOnLoopEnd != null)
                funcOnLoopEnd(this, attachParamOnLoopEnd);
            // On the final loop the end callback runs before Dispose, so it can still read this
            // tween's state. Otherwise a finished loop restarts the clock.
            if(isEnd)
            {
                if (funcOnEnd != null)
                    funcOnEnd(this, attachParamOnEnd);
                Dispose();
            }
            else if(isLoopEnd)
                ReStart();
        }
        protected virtual void DoClearTods()
        {
            if (clearTods.Count > 0)
            {
                foreach (var key in clearTods)
                {
                    TweenObjData tod = null;
                    tods.TryGetValue(key, out tod);
                    if (tod == null) continue;
                    tod.Recover();
                    tods.Remove(key);
                }
                clearTods.Clear();
            }
        }
        public virtual void GiveUp()
        {
            funcOnEnd = null;
            attachParamOnEnd = null;
            funcOnUpdate = null;
            attachParamOnUpdate = null;
            // Dispose returns the data objects to their pools and hands this object back to the manager.
            if (!isDisposed) Dispose();
        }
        /// <summary>
        /// RemoveFromUpdate only queues this tween, so the manager recycles it on its next clear
        /// rather than here.
        /// </summary>
        public virtual void Dispose()
        {
            isDisposed = true;
            foreach (var kvPair in tods)
                if (kvPair.Value != null)
                    kvPair.Value.Recover();
            tods.Clear();
            IU.tweenMgr.RemoveFromUpdate(this);
        }
    }
}
