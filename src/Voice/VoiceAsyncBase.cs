using Memory;

namespace Voice
{
    /// <summary>
    /// Worker of the voice pipeline: AsynParserdBase's thread run, with an input buffer and a
    /// busy flag as in GameEntry.Base.AsynUncompressBase.
    /// </summary>
    public abstract class VoiceAsyncBase : GameEntry.Base.AsynParserdBase
    {
        /// <summary>
        /// Set by Start and cleared when the callback has run on the main thread.
        /// </summary>
        protected bool m_bIsStart;
        protected MemoryBuffer m_buffer;

        public VoiceAsyncBase()
        {
        }

        protected override void ThreadCompleted(ref string errorStr)
        {
            base.ThreadCompleted(ref errorStr);
            m_bIsStart = false;
        }

        protected virtual string ExcuteData()
        {
            return string.Empty;
        }
    }
}
