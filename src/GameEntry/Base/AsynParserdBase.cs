///该模块是异步加载执行Manager

using System;

namespace GameEntry.Base
{
    public abstract class AsynParserdBase
    {


        /// <summary>
        /// Receives the string that ThreadRun returned; if it is left null, the completion step
        /// still runs but calls nothing.
        /// </summary>
        protected Action<string> m_callback = null;

        protected System.Action m_RunAsyncAction;
        protected System.Action m_RunAsyncActionCompleted;

        protected string runInfo = string.Empty;

        /// <summary>
        /// Static, so the callbacks of all instances, of any subclass, run one at a time under this
        /// single lock.
        /// </summary>
        protected static System.Object m_completedLock = new System.Object();

        public AsynParserdBase()
        {
            // Each method group becomes a delegate once here, so every Run reuses the same two
            // instances instead of converting again.
            m_RunAsyncAction = RunAsyncAction;
            m_RunAsyncActionCompleted = RunAsyncActionCompleted;
        }

        protected virtual string ThreadRun()
        {
            return string.Empty;
        }

        protected virtual void ThreadCompleted(ref string runInfo)
        {
            lock(m_completedLock)
            {
                if(m_callback != null)
                {
                    m_callback(runInfo);
                }
            }
        }

        protected void DoNext(CustomTimer t, System.Object param)
        {
            string info = (string)param;
            ThreadCompleted(ref info);
        }

        protected void RunAsyncAction()
        {
            // Kept in a field because the completion step runs separately and reads it later. The
            // chain is Run, then this method, then RunAsyncActionCompleted, then DoNext with zero
            // delay, ending in ThreadCompleted.
            runInfo = ThreadRun();
            ThreadPoolManager.Instance.QueueOnMainThread(m_RunAsyncActionCompleted);
        }

        protected void  RunAsyncActionCompleted()
        {
            CustomTimerController.Instance.DoOnce(DoNext, runInfo, 0f);
        }

        protected virtual void Run()
        {
            ThreadPoolManager.Instance.RunAsync(m_RunAsyncAction);
        }

       
    }
}
