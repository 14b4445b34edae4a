/*
 * Keeps timers under object keys and fires their callbacks from DoUpdate, which its owner calls
 * once per tick. Create either reuses the timer stored under the same callback (cover) or adds one
 * under a fresh numeric key. It sets the due time either in seconds from Time.time or in counted
 * DoUpdate calls. Removal is deferred: ClearTimer marks the handler disposed and queues its key,
 * and DoClearHandler runs at both ends of DoUpdate to unlink it and return it to the pool.
 * StopUpdate pauses every timer except those created with forceRun.
 */
namespace UI.UIGUpdate
{
    using UnityEngine;
    using System.Collections.Generic;

    public class GUpdateCtrl
    {
        protected bool _isRun = false;
        protected float _currTimer = 0;
        protected int _currFrame = 0;
        protected int _count = 0;
        protected uint _index = 0;
        protected float _efT;
        protected GUpdateMgr.OnTimerEvent _method;
        protected object _args;

        protected Stack<TimerHandler> _pool = new Stack<TimerHandler>();
        protected Dictionary<object, TimerHandler> _handlerDic = new Dictionary<object, TimerHandler>();
        /// <summary>
        /// Holds keys in creation order for DoUpdate to walk, while the dictionary maps each key to
        /// its handler.
        /// </summary>
        protected List<object> _hanlerList = new List<object>();
        protected List<object> _clearedKeys = new List<object>();

        protected TimerHandler tempHandler = null;
        protected object tempKey = null;

        public GUpdateCtrl()
        {

        }
        /// <summary>
        /// 开始更新定时器
        /// </summary>
        public void StartUpdate()
        {
            _isRun = true;
        }
        /// <summary>
        /// 停止更新定时器
        /// </summary>
        public void StopUpdate()
        {
            _isRun = false;
        }

        /// <summary>
        /// 定时器数量
        /// </summary>
        public int count
        {
            get { return _count; }
        }

        public void DoUpdate()
        {
            DoClearHandler();

            _currFrame++;
            _currTimer = Time.time;

            // n is read once, so timers that callbacks create during this pass are appended and
            // are first checked on the next DoUpdate.
            for (int i = 0, n = _hanlerList.Count; i < n; i++)
            {
                tempKey = _hanlerList[i];
                tempHandler = _handlerDic[tempKey];
                tempHandler.listIndex = i;

                if ((!_isRun && !tempHandler.forceRun) || tempHandler.isDisposed)
                    continue;

                _efT = tempHandler.userFrame ? _currFrame : _currTimer;
                if (_efT >= tempHandler.exeTime)
                {
                    _method = tempHandler.method;
                    _args = tempHandler.args;

                    if (tempHandler.repeat)
                    {
                        // This loop catches up on missed intervals. With delay 0.5, exeTime 1.0
                        // and time 2.2, exeTime moves to 1.5, 2.0 and then 2.5, so the callback
                        // runs three times this tick. The loop also stops if a callback clears the
                        // timer or turns off repeat.
                        while (_efT >= tempHandler.exeTime && _handlerDic.ContainsKey(tempKey) && tempHandler.repeat && !tempHandler.isDisposed)
                        {
                            // 下一次执行的时间不会补时间
                            tempHandler.exeTime += tempHandler.delay;
                            _method(tempHandler, _args);
                            // A zero or negative interval would never advance exeTime, so such a
                            // timer fires once per tick.
                            if (tempHandler.delay <= 0) break;
                        }
                    }
                    else
                    {
                        // The timer is cleared before the call. A callback that creates a timer
                        // under the same key therefore revives this handler through Reset.
                        ClearTimer(tempKey);
                        _method(tempHandler, _args);
                    }
                }
            }
            DoClearHandler();
        }

        /// <summary>
        /// 创建一个定时器
        /// </summary>
        /// <param name="useFrame">是否帧触发定时器，如果是，则frequence为帧间隔</param>
        /// <param name="repeat">是否重复执行</param>
        /// <param name="frequence">执行频率，单位：秒</param>
        /// <param name="method">执行回调方法，回调参数为 TimerHandler timer, object paramList</param>
        /// <param name="args">传递参数，作为回调的paramList</param>
        /// <param name="delay">第一次执行的时间间隔，单位：秒</param>
        /// <param name="cover">是否使用回调方法作为Key覆盖之前相同回调的Timer，如果为否，则每次都会增加定时器</param>
        /// <param name="forceRun">强制运行，即使定时器处理是暂停状态，强制执行</param>
        /// <returns>定时器Key</returns>
        public object Create(bool useFrame, bool repeat, float frequence, GUpdateMgr.OnTimerEvent method, object args = null, float delay = 0, bool cover = true, bool forceRun = false)
        {
            object key;
            TimerHandler handler = null;
            // The callback delegate itself is the key, so creating again with an equal delegate
            // updates the existing timer instead of adding one.
            if (cover)
            {
                key = method;
                _handlerDic.TryGetValue(key, out handler);
            }
            else
                key = _index++;
            if (_currTimer <= 0)
                _currTimer = Time.time;
            if (handler == null)
            {
                handler = _pool.Count > 0 ? _pool.Pop() : new TimerHandler();
                _handlerDic[key] = handler;
                handler.listIndex = _hanlerList.Count;
                _hanlerList.Add(key);
                _count++;
            }

            handler.userFrame = useFrame;
            handler.repeat = repeat;
            handler.delay = frequence;//替换
            handler.method = method;
            handler.args = args;
            // For seconds, frequence 2 and delay 1 at Time.time 10 give 13, then every 2 seconds
            // after. For frames, frequence 0 and delay 0 give the current count, which the next
            // DoUpdate passes because it increments the count before comparing.
            handler.exeTime = frequence + (useFrame ? _currFrame : _currTimer) + delay;

            handler.forceRun = forceRun;
            // Clearing the disposed flag also cancels a pending removal of a reused handler, since
            // DoClearHandler removes only handlers that are still disposed.
            handler.Reset();

            return key;
        }

        /// <summary>
        /// 清理定时器
        /// </summary>
        public void ClearTimer(object key)
        {
            TimerHandler handler = null;
            _handlerDic.TryGetValue(key, out handler);
            if (handler == null) return;
            handler.Clear();
            _clearedKeys.Add(key);
            _count--;
        }
        /// <summary>
        /// 清理定时器
        /// </summary>
        public void ClearTimerFunc(GUpdateMgr.OnTimerEvent method)
        {
            ClearTimer(method);
        }

        /// <summary>
        /// 处理清理定时器
        /// </summary>
        protected virtual void DoClearHandler()
        {
            object key;
            TimerHandler handler = null;
            var i = 0;
            var len = _clearedKeys.Count;
            for (; i < len; i++)
            {
                key = _clearedKeys[i];
                if (key == null) continue;
                handler = null;
                _handlerDic.TryGetValue(key, out handler);
                if (handler != null && handler.isDisposed)
                {
                    _handlerDic.Remove(key);
                    // listIndex goes stale once earlier keys are removed in this same pass, so the
                    // key is searched for when the cached slot no longer holds it.
                    if (!(handler.listIndex >= 0 && handler.listIndex < _hanlerList.Count) || _hanlerList[handler.listIndex] != key)
                        handler.listIndex = _hanlerList.IndexOf(key);
                    _hanlerList.RemoveAt(handler.listIndex);
                    _pool.Push(handler);
                }
            }
            _clearedKeys.Clear();
        }
    }
}
