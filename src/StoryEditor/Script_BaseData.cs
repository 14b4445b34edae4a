/*
 * Base step of a story script. Start records the start time, registers a per-tick timer callback
 * and calls the AddMotify hook. Each tick calls Execute with the elapsed seconds until
 * mIsHaveExecute is set, and after that the next tick calls End to drop the timer. Clear calls the
 * RemoveMotify hook. Write and Read keep the common fields as one pipe-separated key_value line,
 * and subclasses add their own lines after it in the same order.
 */
using System;
using System.IO;
using UnityEngine;
using StoryEditor;

namespace StoryEditor
{
    /// <summary>
    /// 故事脚本基类
    /// </summary>
    public class Script_BaseData
    {
        #region variable field
        public int mGUID = 1;
        public int mEditorPos;
        public EScriptType mEType;
        public float mSatrtTime;
        public string mTips = string.Empty;

        public bool mIsHaveExecute = false;//是否执行
        public bool mIsActive = false;//是否激活正在执行
        /// <summary>
        /// Non-null only between Start and End; End nulls it so a later Start registers again.
        /// </summary>
        private CustomTimer m_CustomTimer = null;

        private float m_StartExeTime = 0f;

        private CustomTimerController.OnTimerEvent m_OnExecuteStory = null;

        #endregion

        #region constructed

        public Script_BaseData()
        {
            // One delegate instance is built here and passed to each AddListener call.
            m_OnExecuteStory = new CustomTimerController.OnTimerEvent(OnExecuteStory);
        }

        #endregion

        #region private field

        public virtual void Start()
        {
            mIsHaveExecute = false;

            // Elapsed time is measured from here: Start at 10.0 and a tick at 12.5 gives
            // Execute(2.5).
            m_StartExeTime = Time.time;
            
            if (m_CustomTimer == null)
            {
                m_CustomTimer = CustomTimerController.Instance.AddListener(m_OnExecuteStory, null, 0);
            }

            AddMotify();
        }

        public virtual void AddMotify()
        {

        }

        public virtual void RemoveMotify()
        {

        }

        /// <summary>
        /// Ends the step only when mIsHaveExecute is already set, so a subclass that calls this
        /// before setting the flag sees no effect on that run.
        /// </summary>
        public virtual void Execute(float time)
        {
            if(mIsHaveExecute)
            {
                End();
            }
        }

        public virtual void End()
        {
            if (m_CustomTimer != null)
            {
                CustomTimerController.Instance.RemoveListener(m_CustomTimer);
                m_CustomTimer = null;
            }
        }

        public virtual void Clear()
        {
            RemoveMotify();
        }

        void OnExecuteStory(CustomTimer timer, object paramList)
        {
            if (!mIsHaveExecute)
            {
                Execute(Time.time - m_StartExeTime);
            }
            else
            {
                End();
            }
        }

        #endregion

        #region public function 

        public virtual void Write(StreamWriter writer)
        {
            if (writer == null)
            {
                return;
            }

            string str = string.Empty;
            // mEType is written as its enum name, which Read turns back with Enum.Parse.
            str = string.Format("mEditorPos_{0}|mGUID_{1}|mEType_{2}|mSatrtTime_{3}|mTips_{4}", this.mEditorPos, this.mGUID, this.mEType, this.mSatrtTime, this.mTips);
            writer.WriteLine(str);
        }

        public virtual void Read(StreamReader reader)
        {
            if (reader == null)
            {
                return;
            }

            string str = reader.ReadLine();

            // Keys not matched below are ignored, and keys absent from the line leave their fields
            // unchanged.
            string[] strArray = str.Split('|');
            for (int i = 0, len = strArray.Length; i < len; i++)
            {
                // Each field is split at its first '_' only, so a tips value may contain '_'.
                string[] strArray2 = strArray[i].Split(new char[] { '_' }, 2);
                if (strArray2[0].Equals("mEditorPos"))
                {
                    this.mEditorPos = Convert.ToInt32(strArray2[1]);
                }
                else if (strArray2[0].Equals("mGUID"))
                {
                    this.mGUID = Convert.ToInt32(strArray2[1]);
                }
                else if (strArray2[0].Equals("mEType"))
                {
                    this.mEType = (EScriptType)Enum.Parse(typeof(EScriptType), strArray2[1]);
                }
                else if (strArray2[0].Equals("mSatrtTime"))
                {
                    this.mSatrtTime = Convert.ToSingle(strArray2[1]);
                }
                else if (strArray2[0].Equals("mTips"))
                {
                    this.mTips = strArray2[1];
                }
            }
        }

        #endregion
    }

}
