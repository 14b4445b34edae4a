namespace UI.UIGUpdate
{
    using UnityEngine;

    /// <summary>
    /// 定时器模块
    /// </summary>
    public class GUpdateMgr
    {
        /// <summary>
        /// Receives the handler that fired, so a callback can inspect or reschedule itself.
        /// </summary>
        public delegate void OnTimerEvent(TimerHandler timer, object paramList);

        public static void TryCreateGUpdateMgr()
        {
            if (null != IU.gUpdateMgr)
                return;
            IU.gUpdateMgr = new GUpdateMgr();
        }
        /// <summary>
        /// Two separate queues: one driven from Update, one from LateUpdate; keys in one are
        /// unrelated to the other.
        /// </summary>
        protected GUpdateCtrl updateCtrl = new GUpdateCtrl();
        protected GUpdateCtrl laterUpdateCtrl = new GUpdateCtrl();

        protected virtual void AWake()
        {
            if (null == IU.gUpdateMgr)
                IU.gUpdateMgr = this;
        }


        /// <summary>
        /// 开始更新定时器
        /// </summary>
        public virtual void StartUpdate()
        {
            updateCtrl.StartUpdate();
            laterUpdateCtrl.StartUpdate();
        }
        /// <summary>
        /// 停止更新定时器
        /// </summary>
        public virtual void StopUpdate()
        {
            updateCtrl.StopUpdate();
            laterUpdateCtrl.StopUpdate();
        }
        /// <summary>
        /// 清理定时器
        /// </summary>
        public virtual void ClearTimer(object key)
        {
            // Clears the key in both queues, since the caller may not know which one holds it.
            ClearUpdateTimer(key);
            ClearLateTimer(key);
        }

        /// <summary>
        /// MonoBehaviour.Update().
        /// </summary>
        public virtual void Update()
        {
            // The screen size check runs before Update timers, so callbacks see current screen
            // size.
            IU.screenMgr.CheckScreenSize();

            updateCtrl.DoUpdate();
        }

        /// <summary>
        /// 定时执行一次(基于秒) Update。（毫秒不准确）
        /// </summary>
        /// <param name="frequence">执行频率，单位：秒</param>
        /// <param name="method">执行回调方法，回调参数为 TimerHandler timer, object paramList</param>
        /// <param name="args">传递参数，作为回调的paramList</param>
        /// <param name="delay">第一次执行的时间间隔，单位：秒</param>
        /// <param name="cover">是否使用回调方法作为Key覆盖之前相同回调的Timer，如果为否，则每次都会增加定时器</param>
        /// <returns>定时器Key</returns>
        public virtual object DoOnce(float frequence, OnTimerEvent method, object args = null, float delay = 0f, bool cover = true)
        {
            // Keyed by method by default, so calling again with the same method reschedules
            // instead of adding.
            return updateCtrl.Create(false, false, frequence, method, args, delay, cover, false);
        }
        /// <summary>
        /// 同每间隔（单位：秒）执行回调方法 Update。（毫秒不准确）
        /// </summary>
        /// <param name="frequence">执行频率，单位：秒</param>
        /// <param name="method">执行回调方法，回调参数为 TimerHandler timer, object paramList</param>
        /// <param name="args">传递参数，作为回调的paramList</param>
        /// <param name="delay">第一次执行的时间间隔，单位：秒</param>
        /// <param name="cover">是否使用回调方法作为Key覆盖之前相同回调的Timer，如果为否，则每次都会增加定时器</param>
        /// <param name="forceRun">强制运行，即使定时器处理是暂停状态，强制执行</param>
        /// <returns>定时器Key</returns>
        public virtual object DoLoop(float frequence, OnTimerEvent method, object args = null, float delay = 0f, bool cover = true, bool forceRun = false)
        {
            return updateCtrl.Create(false, true, frequence, method, args, delay, cover, forceRun);
        }
        /// <summary>
        /// 定时帧执行一次(基于帧率) Update。（毫秒不准确）
        /// </summary>
        /// <param name="frequence">执行频率，单位：帧</param>
        /// <param name="method">执行回调方法，回调参数为 TimerHandler timer, object paramList</param>
        /// <param name="args">传递参数，作为回调的paramList</param>
        /// <param name="delay">第一次执行的时间间隔，单位：帧</param>
        /// <param name="cover">是否使用回调方法作为Key覆盖之前相同回调的Timer，如果为否，则每次都会增加定时器</param>
        /// <returns>定时器Key</returns>
        public virtual object DoFrameOnce(float frequence, OnTimerEvent method, object args = null, float delay = 0f, bool cover = true)
        {
            return updateCtrl.Create(true, false, frequence, method, args, delay, cover, false);
        }
        /// <summary>
        /// 下一帧执行回调方法 Update。（毫秒不准确）
        /// </summary>
        /// <param name="method">执行回调方法，回调参数为 TimerHandler timer, object paramList</param>
        /// <param name="args">传递参数，作为回调的paramList</param>
        /// <param name="delay">第一次执行的时间间隔，单位：帧</param>
        /// <param name="cover">是否使用回调方法作为Key覆盖之前相同回调的Timer，如果为否，则每次都会增加定时器</param>
        /// <returns>定时器Key</returns>
        public virtual object DoFrameNext(OnTimerEvent method, object args = null, float delay = 0f, bool cover = true)
        {
            // Zero period: fires on the next frame's update, plus delay frames.
            return updateCtrl.Create(true, false, 0, method, args, delay, cover, false);
        }
        /// <summary>
        /// 同每间隔（单位：帧）执行回调方法 Update。（毫秒不准确）
        /// </summary>
        /// <param name="frequence">执行频率，单位：帧</param>
        /// <param name="method">执行回调方法，回调参数为 TimerHandler timer, object paramList</param>
        /// <param name="args">传递参数，作为回调的paramList</param>
        /// <param name="delay">第一次执行的时间间隔，单位：帧</param>
        /// <param name="cover">是否使用回调方法作为Key覆盖之前相同回调的Timer，如果为否，则每次都会增加定时器</param>
        /// <param name="forceRun">强制运行，即使定时器处理是暂停状态，强制执行</param>
        /// <returns>定时器Key</returns>
        public virtual object DoFrameLoop(float frequence, OnTimerEvent method, object args = null, float delay = 0, bool cover = true, bool forceRun = false)
        {
            return updateCtrl.Create(true, true, frequence, method, args, delay, cover, forceRun);
        }
        /// <summary>
        /// 清理定时器
        /// </summary>
        public virtual void ClearUpdateTimer(object key)
        {
            updateCtrl.ClearTimer(key);
        }
        /// <summary>
        /// 清理定时器
        /// </summary>
        public virtual void ClearUpdateTimer(OnTimerEvent method)
        {
            // Method overloads work only for timers created with cover, whose key is the method.
            updateCtrl.ClearTimer(method);
        }
        /// <summary>
        /// 清理定时器，根据运行方法来清理
        /// </summary>
        public virtual void ClearUpdateTimerFunc(OnTimerEvent method)
        {
            updateCtrl.ClearTimer(method);
        }

        /// <summary>
        /// MonoBehaviour.LateUpdate().
        /// </summary>
        public virtual void LateUpdate()
        {
            laterUpdateCtrl.DoUpdate();
        }

        /// <summary>
        /// 定时执行一次(基于秒) LateUpdate。（毫秒不准确）
        /// </summary>
        /// <param name="frequence">执行频率，单位：秒</param>
        /// <param name="method">执行回调方法，回调参数为 TimerHandler timer, object paramList</param>
        /// <param name="args">传递参数，作为回调的paramList</param>
        /// <param name="delay">第一次执行的时间间隔，单位：秒</param>
        /// <param name="cover">是否使用回调方法作为Key覆盖之前相同回调的Timer，如果为否，则每次都会增加定时器</param>
        /// <returns>定时器Key</returns>
        public virtual object DoLateOnce(float frequence, OnTimerEvent method, object args = null, float delay = 0f, bool cover = true)
        {
            return laterUpdateCtrl.Create(false, false, frequence, method, args, delay, cover, false);
        }
        /// <summary>
        /// 同每间隔（单位：秒）执行回调方法 LateUpdate。（毫秒不准确）
        /// </summary>
        /// <param name="frequence">执行频率，单位：秒</param>
        /// <param name="method">执行回调方法，回调参数为 TimerHandler timer, object paramList</param>
        /// <param name="args">传递参数，作为回调的paramList</param>
        /// <param name="delay">第一次执行的时间间隔，单位：秒</param>
        /// <param name="cover">是否使用回调方法作为Key覆盖之前相同回调的Timer，如果为否，则每次都会增加定时器</param>
        /// <param name="forceRun">强制运行，即使定时器处理是暂停状态，强制执行</param>
        /// <returns>定时器Key</returns>
        public virtual object DoLateLoop(float frequence, OnTimerEvent method, object args = null, float delay = 0f, bool cover = true, bool forceRun = false)
        {
            return laterUpdateCtrl.Create(false, true, frequence, method, args, delay, cover, forceRun);
        }

        /// <summary>
        /// 定时帧执行一次(基于帧率) LateUpdate。（毫秒不准确）
        /// </summary>
        /// <param name="frequence">执行频率，单位：帧</param>
        /// <param name="method">执行回调方法，回调参数为 TimerHandler timer, object paramList</param>
        /// <param name="args">传递参数，作为回调的paramList</param>
        /// <param name="delay">第一次执行的时间间隔，单位：帧</param>
        /// <param name="cover">是否使用回调方法作为Key覆盖之前相同回调的Timer，如果为否，则每次都会增加定时器</param>
        /// <returns>定时器Key</returns>
        public virtual object DoLateFrameOnce(float frequence, OnTimerEvent method, object args = null, float delay = 0f, bool cover = true)
        {
            return laterUpdateCtrl.Create(true, false, frequence, method, args, delay, cover, false);
        }
        /// <summary>
        /// 下一帧执行回调方法 LateUpdate。（毫秒不准确）
        /// </summary>
        /// <param name="method">执行回调方法，回调参数为 TimerHandler timer, object paramList</param>
        /// <param name="args">传递参数，作为回调的paramList</param>
        /// <param name="delay">第一次执行的时间间隔，单位：帧</param>
        /// <param name="cover">是否使用回调方法作为Key覆盖之前相同回调的Timer，如果为否，则每次都会增加定时器</param>
        /// <returns>定时器Key</returns>
        public virtual object DoLateFrameNext(OnTimerEvent method, object args = null, float delay = 0, bool cover = true)
        {
            return laterUpdateCtrl.Create(true, false, 0, method, args, delay, cover, false);
        }
        /// <summary>
        /// 同每间隔（单位：帧）执行回调方法 LateUpdate。（毫秒不准确）
        /// </summary>
        /// <param name="frequence">执行频率，单位：帧</param>
        /// <param name="method">执行回调方法，回调参数为 TimerHandler timer, object paramList</param>
        /// <param name="args">传递参数，作为回调的paramList</param>
        /// <param name="delay">第一次执行的时间间隔，单位：帧</param>
        /// <param name="cover">是否使用回调方法作为Key覆盖之前相同回调的Timer，如果为否，则每次都会增加定时器</param>
        /// <param name="forceRun">强制运行，即使定时器处理是暂停状态，强制执行</param>
        /// <returns>定时器Key</returns>
        public virtual object DoLateFrameLoop(float frequence, OnTimerEvent method, object args = null, float delay = 0, bool cover = true, bool forceRun = false)
        {
            return laterUpdateCtrl.Create(true, true, frequence, method, args, delay, cover, forceRun);
        }
        /// <summary>
        /// 清理定时器
        /// </summary>
        public virtual void ClearLateTimer(object key)
        {
            laterUpdateCtrl.ClearTimer(key);
        }
        /// <summary>
        /// 清理定时器
        /// </summary>
        public virtual void ClearLateTimer(OnTimerEvent method)
        {
            laterUpdateCtrl.ClearTimer(method);
        }
        /// <summary>
        /// 清理定时器，根据运行方法来清理
        /// </summary>
        public virtual void ClearLateTimerFunc(OnTimerEvent method)
        {
            laterUpdateCtrl.ClearTimer(method);
        }
    }
}
