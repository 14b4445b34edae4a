/*
 * Plays one story as a timed sequence of script entries. SetData must be called before Start.
 * Start resets the entries, registers a timer tick and four message handlers, and announces
 * StoryStart. Each tick starts the next entry whose start time has passed. StoryShowUI is sent
 * once every entry is active, and End runs once every entry has executed. Pause, continue and jump
 * messages for this story shift the time origin, so all scheduling rests on m_StartTime. Dialogue
 * requests are answered from the matching dialogue entry.
 */
using System;
using UnityEngine;

namespace StoryEditor
{
    public class StoryEntry
    {
        public StoryEntry()
        {
            // The delegates are created once, so AddNotify and RemoveNotify pass the very same
            // delegate objects to the timer and the message system.
            m_OnExecuteStory = OnExecuteStory;
            m_OnStoryPause = OnStoryPause;
            m_OnStoryContinue = OnStoryContinue;
            m_OnStoryGetDialogue = OnStoryGetDialogue;
            m_OnStoryJumpCmd = OnStoryJumpCmd;
        }

        public void SetData(StoryData data)
        {
            m_StoryData = data;
        }

        public void Start()
        {
            // Elapsed story time is always Time.time minus this origin.
            m_StartTime = Time.time;
            m_PauseStory = false;
            m_IsAllActive = false;
            m_Object = null;
            // Clearing mIsActive makes the tick scheduler begin again from the first entry.
            for (int i = 0, icnt = m_StoryData.mStoryDataList.Count; i < icnt; ++i)
            {
                m_StoryData.mStoryDataList[i].mIsActive = false;
            }
            AddNotify();
            // 剧情开始
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryStart, m_StoryData.mStoryName);
        }

        public void End()
        {
            m_StartTime = 0.0f;
            m_PauseStory = false;
            m_IsAllActive = false;
            m_Object = null;
            for (int i = 0, icnt = m_StoryData.mStoryDataList.Count; i < icnt; ++i)
            {
                // Each entry gets End and then Clear before the handlers are removed and StoryStop
                // is sent.
                m_StoryData.mStoryDataList[i].End();
                m_StoryData.mStoryDataList[i].Clear();
            }
            RemoveNotify();
            // 剧情结束
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryStop, m_StoryData.mStoryName);
        }

        private void AddNotify()
        {
            // A timer is created only when none exists, so a repeated AddNotify does not add a
            // second tick listener.
            if (null == m_CustomTimer)
            {
                m_CustomTimer = CustomTimerController.Instance.AddListener(m_OnExecuteStory, null, 0.0f);
            }
            LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.StoryPause, m_OnStoryPause, null);
            LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.StoryContinue, m_OnStoryContinue, null);
            LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.StoryGetDialogue, m_OnStoryGetDialogue, null);
            LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.StoryJumpCmd, m_OnStoryJumpCmd, null);
        }

        private void RemoveNotify()
        {
            if (null != m_CustomTimer)
            {
                CustomTimerController.Instance.RemoveListener(m_CustomTimer);
                m_CustomTimer = null;
            }
            LogicalMessageNotify.Instance.RemoveNotify(ELogicalMessageType.StoryPause, m_OnStoryPause);
            LogicalMessageNotify.Instance.RemoveNotify(ELogicalMessageType.StoryContinue, m_OnStoryContinue);
            LogicalMessageNotify.Instance.RemoveNotify(ELogicalMessageType.StoryGetDialogue, m_OnStoryGetDialogue);
            LogicalMessageNotify.Instance.RemoveNotify(ELogicalMessageType.StoryJumpCmd, m_OnStoryJumpCmd);
        }

        private void DoActiveAll()
        {
            // Runs only after OnExecuteStory has just set m_IsAllActive, so the UI request goes
            // out once per run.
            if (false == m_IsAllActive)
            {
                return;
            }
            LogicNotifyDataBase nb = LogicSourceNotifyData.G("StoryJumpView", m_StoryData.mStoryName, false, 0);
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryShowUI, nb);
        }

        private void OnExecuteStory(CustomTimer timer, object paramList)
        {
            // While paused the tick does nothing, so no entry can start during a pause.
            if (null == m_StoryData || null == m_StoryData.mStoryDataList || m_PauseStory)
            {
                return;
            }
            float curTime = Time.time - m_StartTime;
            // Starts at most one entry per tick and stops at the first inactive entry even when it
            // is not yet due, so entries start in list order. With start times 0, 2, 1 at elapsed
            // 1.5, the second entry blocks the third.
            for (int i = 0, icnt = m_StoryData.mStoryDataList.Count; i < icnt; ++i)
            {
                Script_BaseData sbd = m_StoryData.mStoryDataList[i];
                if (false == sbd.mIsActive)
                {
                    if (curTime >= sbd.mSatrtTime)
                    {
                        sbd.mIsActive = true;
                        sbd.Start();
                        // The broadcast id has the form "name|guid", for example "Intro|3".
                        m_Object = string.Format("{0}|{1}", m_StoryData.mStoryName, sbd.mGUID);
                        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryCmdExe, m_Object);
                    }
                    break;
                }
            }
            if (false == m_IsAllActive)
            {
                // With an empty list, Exists is false, so the story counts as fully active and
                // ends on its first tick.
                if (false == m_StoryData.mStoryDataList.Exists(x => false == x.mIsActive))
                {
                    m_IsAllActive = true;
                    DoActiveAll();
                }
            }
            if (m_IsAllActive)
            {
                // End runs only once every entry has mIsHaveExecute set; End also removes the
                // timer, so the ticks stop.
                if (false == m_StoryData.mStoryDataList.Exists(x => false == x.mIsHaveExecute))
                {
                    End();
                }
            }
        }

        private void OnStoryPause(object value, object attach)
        {
            if (null == value)
            {
                return;
            }
            string sName = value.ToString();
            if (m_StoryData.mStoryName.Equals(sName))
            {
                // Only the first pause records the time, so repeated pause messages do not move
                // the pause point.
                if (false == m_PauseStory)
                {
                    m_PauseTime = Time.time;
                }
                m_PauseStory = true;
            }
        }

        /// <summary>
        /// Continue moves the time origin forward by the paused duration, so elapsed time resumes
        /// from where the pause left it.
        /// </summary>
        private void OnStoryContinue(object value, object attach)
        {
            if (null == value)
            {
                return;
            }
            string sName = value.ToString();
            if (m_StoryData.mStoryName.Equals(sName))
            {
                if (m_PauseStory)
                {
                    // Start 10, pause at 15 (elapsed 5), continue at 18: the origin becomes 13, so
                    // elapsed time is 5 again.
                    m_StartTime += Time.time - m_PauseTime;
                }
                m_PauseStory = false;
            }
        }

        private void OnStoryGetDialogue(object value, object attach)
        {
            if (null == value)
            {
                return;
            }
            // The value must be "name#guid"; the guid is parsed as a float and truncated, so
            // "Intro#3.0" gives 3. A value with no '#' throws IndexOutOfRangeException.
            string[] sNames = value.ToString().Split(new char[] { '#' });
            string sName = sNames[0];
            int mGUID = (int)float.Parse(sNames[1]);
            // Messages for another story or an unknown GUID are ignored.
            if (false == m_StoryData.mStoryName.Equals(sName) || false == m_StoryData.mStoryDataList.Exists(x => x.mGUID == mGUID))
            {
                return;
            }
            Script_BaseData sbd = m_StoryData.mStoryDataList.Find(x => x.mGUID == mGUID);
            if (null != sbd && sbd is Script_DialogueData)
            {
                // Only dialogue entries answer; the result is tagged with this story's name before
                // it is broadcast.
                LogicNotifyDataBase nb = (sbd as Script_DialogueData).GetDialogue();
                (nb as LogicSourceNotifyData9).mStoryName = m_StoryData.mStoryName;
                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryDialogueData, nb);
            }
        }

        private void OnStoryJumpCmd(object value, object attach)
        {
            if (null == value)
            {
                return;
            }
            string[] sNames = value.ToString().Split(new char[] { '#' });
            string sName = sNames[0];
            int mJumpGUID = (int)float.Parse(sNames[1]);
            if (false == m_StoryData.mStoryName.Equals(sName) || false == m_StoryData.mStoryDataList.Exists(x => x.mGUID == mJumpGUID))
            {
                return;
            }
            // Each entry before the target is marked active and executed, so the scheduler skips
            // it and the end check counts it. Camera, model and effect entries are cleared first.
            // Entries after the target are left unchanged.
            for (int i = 0, icnt = m_StoryData.mStoryDataList.Count; i < icnt; ++i)
            {
                if (m_StoryData.mStoryDataList[i].mGUID == mJumpGUID)
                {
                    // The origin is set so that elapsed time equals the target's start time;
                    // target at 8 with Time.time 100 gives 92, and the target starts on the next
                    // tick.
                    m_StartTime = Time.time - m_StoryData.mStoryDataList[i].mSatrtTime;
                    break;
                }
                // These casts rely on mEType matching the entry's concrete class.
                if (m_StoryData.mStoryDataList[i].mEType == EScriptType.CameraControl)
                {
                    (m_StoryData.mStoryDataList[i] as Script_CameraControlData).ClearAll();
                }
                if (m_StoryData.mStoryDataList[i].mEType == EScriptType.ModelCreate)
                {
                    (m_StoryData.mStoryDataList[i] as Script_ModelCreateData).ClearAll();
                }
                if (m_StoryData.mStoryDataList[i].mEType == EScriptType.PlayEffect)
                {
                    (m_StoryData.mStoryDataList[i] as Script_PlayEffectData).ClearAll();
                }
                if (m_StoryData.mStoryDataList[i].mEType == EScriptType.PlayLineEffect)
                {
                    (m_StoryData.mStoryDataList[i] as Script_PlayLineEffectData).ClearAll();
                }
                m_StoryData.mStoryDataList[i].mIsActive = true;
                m_StoryData.mStoryDataList[i].mIsHaveExecute = true;
            }
        }

        private StoryData m_StoryData;
        private float m_StartTime;
        /// <summary>
        /// Time.time when the current pause began; it is read only while m_PauseStory is true.
        /// </summary>
        private float m_PauseTime;
        private bool m_PauseStory;
        private bool m_IsAllActive;
        /// <summary>
        /// The last "name|guid" id that was broadcast with StoryCmdExe.
        /// </summary>
        private object m_Object;
        private CustomTimer m_CustomTimer;
        private CustomTimerController.OnTimerEvent m_OnExecuteStory;
        private LogicalMessageNotifyCallback m_OnStoryPause;
        private LogicalMessageNotifyCallback m_OnStoryContinue;
        private LogicalMessageNotifyCallback m_OnStoryGetDialogue;
        private LogicalMessageNotifyCallback m_OnStoryJumpCmd;
    }
}
