/*
 * Runs a queue of TweenLite tweens one after another and returns itself to a shared pool when the
 * queue ends. Tweens are added with AddTweenLite, then Start resets the index and calls DoNextTL,
 * which advances and hands each tween to DoTL. DoTL swaps the tween's end callback for
 * OnTweenLiteEnd, which restores and calls the original, then advances again. Past the last tween,
 * funcOnEnd fires and Dispose pools the line.
 */
using System.Collections.Generic;
using UI.UICtrl.ObjPool;

namespace UI.UICtrl.Tween
{
    public class TweenLine : IRecyclable
    {
        protected bool isDisposed;
        /// <summary>
        /// Shared pool with 128 as its size argument.
        /// </summary>
        private static ObjPool<TweenLine> freeItems = new ObjPool<TweenLine>(128);

        public static TweenLine Get1TweenLine()
        {
            return freeItems.GetObj();
        }

        public static void RecycleTweenLite(TweenLine tl)
        {
            freeItems.RecycleObj(tl);
        }

        /// <summary>
        /// A finished tween's slot is set to null, so Dispose only disposes tweens that never
        /// finished.
        /// </summary>
        protected List<TweenLite> tls = new List<TweenLite>();

        public TweenCallBack funcOnEnd;
        public object attachParamOnEnd;

        /// <summary>
        /// Starts at -1 so the first increment in DoNextTL selects index 0.
        /// </summary>
        protected int curIndex;
        protected TweenLite curTweenLite;

        /// <summary>
        /// Holds the running tween's own end callback while OnTweenLiteEnd stands in for it.
        /// </summary>
        private TweenCallBack tlFuncOnEnd;
        private object tlAttachParamOnEnd;

        public TweenLine()
        {
            this.ResetData();
        }

        public void ResetData()
        {
            this.isDisposed = false;
            this.funcOnEnd = null;
            this.attachParamOnEnd = null;
            this.tls.Clear();
            this.curIndex = -1;
            this.curTweenLite = null;
            this.tlFuncOnEnd = null;
            this.tlAttachParamOnEnd = null;
        }

        /// <summary>
        /// Null tweens are dropped. Returning this allows chaining, such as
        /// Get1TweenLine().AddTweenLite(a).AddTweenLite(b).Start().
        /// </summary>
        public TweenLine AddTweenLite(TweenLite tl)
        {
            if (tl != null)
                this.tls.Add(tl);
            return this;
        }

        public void Start()
        {
            this.curIndex = -1;
            this.DoNextTL();
        }

        protected void DoNextTL()
        {
            this.curIndex++;
            // An empty list reaches this branch on the first call. funcOnEnd then gets the last
            // tween run, or null on a fresh line.
            if (this.curIndex >= this.tls.Count)
            {
                if (this.funcOnEnd != null)
                    this.funcOnEnd(this.curTweenLite, this.attachParamOnEnd);
                this.Dispose();
                return;
            }
            this.curTweenLite = tls[this.curIndex];
            this.DoTL();
        }

        protected void DoTL()
        {
            // Null slots are skipped by recursing into DoNextTL.
            if (this.curTweenLite == null)
            {
                this.DoNextTL();
                return;
            }
            // The line takes over each tween's end callback for the duration of that tween and
            // hands it back when the tween ends.
            this.tlFuncOnEnd = this.curTweenLite.funcOnEnd;
            this.tlAttachParamOnEnd = this.curTweenLite.attachParamOnEnd;
            this.curTweenLite.funcOnEnd = this.OnTweenLiteEnd;
            this.curTweenLite.attachParamOnEnd = null;
            this.curTweenLite.Start();
        }

        protected void OnTweenLiteEnd(TweenLite tl, object attachParam)
        {
            // Clearing the slot also means a later Start would skip this tween.
            int index = this.tls.IndexOf(curTweenLite);
            if (index >= 0)
                this.tls[index] = null;
            curTweenLite.funcOnEnd = this.tlFuncOnEnd;
            curTweenLite.attachParamOnEnd = this.tlAttachParamOnEnd;
            this.tlFuncOnEnd = null;
            this.tlAttachParamOnEnd = null;
            // The tween's own callback runs before the next tween starts.
            if (curTweenLite.funcOnEnd != null)
                curTweenLite.funcOnEnd(curTweenLite, curTweenLite.attachParamOnEnd);
            this.DoNextTL();
        }

        public virtual void GiveUp()
        {
            // The callbacks are restored only while the line still owns the tween's end callback.
            if (this.curTweenLite != null && this.curTweenLite.funcOnEnd == this.OnTweenLiteEnd)
            {
                this.curTweenLite.funcOnEnd = this.tlFuncOnEnd;
                this.curTweenLite.attachParamOnEnd = this.tlAttachParamOnEnd;
            }
            this.tlFuncOnEnd = null;
            this.tlAttachParamOnEnd = null;
            this.funcOnEnd = null;
            this.attachParamOnEnd = null;
            // After GiveUp, tls is null, so Start or Dispose on this instance would throw.
            this.tls = null;
            this.curTweenLite = null;
        }
        public void Dispose()
        {
            this.isDisposed = true;
            foreach (TweenLite tl in this.tls)
            {
                if (tl != null)
                    tl.Dispose();
            }
            this.tls.Clear();
            // Returns the instance to the pool, so callers must not keep using it after the last
            // tween.
            RecycleTweenLite(this);
        }
    }
}
