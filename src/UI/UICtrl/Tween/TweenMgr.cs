/*
 * Keeps the list of running TweenLite objects and ticks them from one late-frame timer on the
 * global update manager. The timer is created when the first tween is added and cleared once the
 * list is empty. Removals are queued and applied before and after each tick, so a tween that
 * disposes itself during OnUpdate does not change the list being iterated. Removed tweens go back
 * to the TweenLite pool. Factory helpers hand out pooled tweens and entries.
 */
using System.Collections.Generic;
using UI.UIGUpdate;

namespace UI.UICtrl.Tween
{
    public class TweenMgr
    {
        protected object timer;

        protected List<TweenLite> updateItems = new List<TweenLite>();
        protected List<TweenLite> clearItems = new List<TweenLite>();
        protected GUpdateMgr.OnTimerEvent funcOnUpdate = null;
        public TweenMgr()
        {
            funcOnUpdate = this.OnTimerUpdate;
        }

        /// <summary>
        /// Duplicates are ignored, and the first addition starts the timer through CheckUpdate.
        /// </summary>
        public virtual void Add2Update(TweenLite tl)
        {
            if (tl == null) return;
            if (updateItems.IndexOf(tl) < 0)
            {
                updateItems.Add(tl);
                CheckUpdate();
            }
        }
        /// <summary>
        /// Only queues the tween; it stays in updateItems until the next DoClearItems.
        /// </summary>
        public virtual void RemoveFromUpdate(TweenLite tl)
        {
            if (tl == null) return;
            if(clearItems.IndexOf(tl) < 0)
                clearItems.Add(tl);
        }

        protected virtual void DoClearItems()
        {
            foreach (var item in clearItems)
            {
                if (item != null)
                {
                    updateItems.Remove(item);
                    // Recycling resets the tween, so any reference held elsewhere now points to a
                    // reset or reused object.
                    TweenLite.RecycleTweenLite(item);
                }
            }
            clearItems.Clear();
        }
        protected virtual void CheckUpdate()
        {
            if (updateItems.Count > 0)
            {
                if (timer == null)
                    timer = IU.gUpdateMgr.DoLateFrameLoop(1, funcOnUpdate, null, 0, true, false);
            }
            else
            {
                if(timer != null)
                {
                    IU.gUpdateMgr.ClearLateTimer(timer);
                    timer = null;
                }
            }
        }
        /// <summary>
        /// Clearing before the pass drops tweens disposed since the last tick, and clearing after
        /// drops those that ended during this pass. CheckUpdate then stops the timer if nothing is
        /// left.
        /// </summary>
        protected virtual void OnTimerUpdate(TimerHandler timer, object paramList)
        {
            DoClearItems();
            for (int i = 0; i < updateItems.Count; i++)
                updateItems[i].OnUpdate();
            DoClearItems();

            CheckUpdate();
        }

        public virtual TweenObjData CreateTwObjData<T>(object obj, EEaseType easeType = EEaseType.linear, object key = null) where T : TweenObjData, new()
        {
            return TweenObjData.CreateTwObjData<T>(obj, easeType, key);
        }
        /// <summary>
        /// Only sets fields. loopNum and revertOnLoopEnd keep their reset defaults of 1 and true.
        /// The tween does nothing until entries are added and Start is called.
        /// </summary>
        public virtual TweenLite CreateTween(float t, float delay = 0
            , TweenCallBack funcOnEnd = null, object attachParamOnEnd = null
            , TweenCallBack funcOnUpdate = null, object attachParamOnUpdate = null
            , bool disposeOnEnd = true
            , TweenCallBack funcOnLoopEnd = null, object attachParamOnLoopEnd = null)
        {
            var tl = TweenLite.Get1TweenLite();
            tl.time = t;
            tl.delay = delay;
            tl.funcOnEnd = funcOnEnd;
            tl.attachParamOnEnd = attachParamOnEnd;
            tl.funcOnUpdate = funcOnUpdate;
            tl.attachParamOnUpdate = attachParamOnUpdate;
            tl.funcOnLoopEnd = funcOnLoopEnd;
            tl.attachParamOnLoopEnd = attachParamOnLoopEnd;
            return tl;
        }

        public virtual TweenLine Line()
        {
            return TweenLine.Get1TweenLine();
        }
    }
}
