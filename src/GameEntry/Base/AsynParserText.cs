/*
 * Runs one caller-supplied text parser over a stored string and reports the result. Start stores
 * the parser, callback and text, then calls the base class's Run. ThreadRun applies the parser to
 * the text, and ThreadCompleted passes the result string to CallEnd. CallEnd logs a non-empty
 * result and forwards it to the end handler given at construction.
 */
using System;
using SevenZip.Compression.LZMA;
using ResourceLoad;
using Object = UnityEngine.Object;
using Memory;

namespace GameEntry.Base
{
    //-------------------------------------------------------------------------------
    // 2018-11-17 游戏表格异步读取	
    //-------------------------------------------------------------------------------
    public class AsynParserText : AsynParserdBase
    {
        protected static object m_runLock = new object();
        protected System.Action<string> m_runFunc;
        protected System.Action<string> m_RunEnd;
        protected string m_text = string.Empty;

        public AsynParserText(System.Action<string> RunEnd)
        {
            m_RunEnd = RunEnd; 
        }

        /// <summary>
        /// Returns an empty string on success. On failure it returns the exception message followed
        /// by its stack trace, so only emptiness means success.
        /// </summary>
        protected override string ThreadRun()
        {
            try
            {
                m_runFunc(m_text);
                System.GC.Collect();
            }
            catch(Exception ex)
            {
                return ex.Message + ex.StackTrace;
            }
            return string.Empty;
        }

        protected override void ThreadCompleted(ref string runInfo)
        {
            base.ThreadCompleted(ref runInfo);
            CallEnd(runInfo);
        }

        protected void CallEnd(string runInfo)
        {
            if(!string.IsNullOrEmpty(runInfo))
            {
                LogSystem.Instance.LogError("Asyn parser text error:" + runInfo);
            }
            if(m_RunEnd != null)
            {
                m_RunEnd(runInfo);
            }
        }

        /// <summary>
        /// A null parser skips Run but still calls CallEnd with an error string, so the end handler
        /// fires either way.
        /// </summary>
        public void Start(System.Action<string> run, System.Action<string> callback, string text)
        {
            if(null == run)
            {
                CallEnd("Run function is null");
                return;
            }
            m_runFunc = run;
            m_callback = callback;
            m_text = text;
            Run();
        }
    }
}
