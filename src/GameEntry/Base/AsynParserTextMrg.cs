/*
 * Runs text parsing jobs one at a time on a single shared AsynParserText. Start decodes a memory
 * buffer as UTF-8 and returns the buffer to the allocator. It then queues the job with the parser
 * chosen by EParserType and calls RunNext. RunNext starts the oldest queued job only when none is
 * running. OnRunEnd, the end handler of AsynParserText, clears the busy flag and pulls the next
 * job, so jobs run in the order they were queued.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MountPoint;
using Skill;
using Memory;

namespace GameEntry.Base
{
    //-------【Code Summary】-------------------------------------------------------		
    // 2018-11-17 需要异步加载的文本文件管理器	
    //-------------------------------------------------------------------------------
    public class AsynParserTextMrg : CoreSingleton<AsynParserTextMrg>
    {
        public enum EParserType
        {
            MountPoint,
            Skill,
            Hurt,
        }

        public struct AsynParserTextData
        {
            public System.Action<string> run;
            public System.Action<string> callback;
            public string text;
        }

        protected System.Collections.Generic.List<AsynParserTextData> m_ltWaitData;
        /// <summary>
        /// Set when a job is handed to m_text and cleared in OnRunEnd; it stops RunNext from
        /// starting a second job.
        /// </summary>
        protected bool isRun = false;

        protected AsynParserText m_text;

        public AsynParserTextMrg()
        {
            m_text = new AsynParserText(OnRunEnd);
            m_ltWaitData = new System.Collections.Generic.List<AsynParserTextData>();
        }

        public void RunNext()
        {
            if(isRun || m_ltWaitData.Count == 0)
            {
                return;
            }
            isRun = true;
            AsynParserTextData data = m_ltWaitData[0];
            m_ltWaitData.RemoveAt(0);
            m_text.Start(data.run, data.callback, data.text);
        }

        public void OnRunEnd(string errInfo)
        {
            isRun = false;
            RunNext();
        }

        /// <summary>
        /// An enum value with no matching case yields null, which AsynParserText.Start reports as
        /// "Run function is null" and ends at once.
        /// </summary>
        public System.Action<string> GetParserRun(EParserType type)
        {
            System.Action<string> func = null;
            switch (type)
            {
                case EParserType.Hurt:
                    func = HurtPointDamage.Instance.LoadHurtMountData;
                    break;
                case EParserType.MountPoint:
                    func = MountPointManager.Instance.LoadMountPointData;
                    break;
                case EParserType.Skill:
                    func = SkillScript.Instance.LoadData;
                    break;
            }
            return func;
        }

        public void Start(EParserType type, System.Action<string> callback, MemoryBuffer buffer)
        {
            AsynParserTextData data = new AsynParserTextData();
            data.run = GetParserRun(type);
            data.callback = callback;
            // Only the first buffer.size bytes are decoded, because the array can be longer than
            // its content. The string must exist before the next line hands the buffer back to the
            // allocator.
            data.text = System.Text.Encoding.UTF8.GetString(buffer.bytes, 0, (int)buffer.size);
            MemoryAllocator.Instance.RecoverBuffer(buffer);
            m_ltWaitData.Add(data);
            RunNext();
        }
    }
}
