/*
 * Defines story data: a story head, an index entry for the story file, an event trigger, and
 * several script steps derived from Script_BaseData. Each of these can write itself to a
 * line-based text stream and read itself back. Every Write emits a fixed number of lines, and the
 * matching Read consumes the same lines in the same order, so each step calls base.Write or
 * base.Read before its own lines. Pairs on a line are separated by '|' or '#', keys from values by
 * '_', '|' or '#', and vector components by '_'. Unknown keys are skipped, and keys that are
 * absent keep their current values. At run time, each step's Execute calls base.Execute and then
 * acts through the local player, ActionInterface, LineSystem or LogicalMessageNotify messages.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using Action;
using Action.SubAction;
using LineEffect;

namespace StoryEditor
{
    // 故事线数据
    public class StoryData
    {
        /// <summary>
        /// Plain container for one story: its flag, its name and scene name, its trigger and its
        /// steps. It has no Write or Read of its own.
        /// </summary>
        public bool mIsActive = false;
        public string mStoryName = string.Empty;

        /// <summary>
        /// Trigger data for this story, stored through StoryEventTrrigerData's own two-line Write
        /// and Read.
        /// </summary>
        public StoryEventTrrigerData mStoryEventTrrigerData = new StoryEventTrrigerData();

        public string mSceneName = string.Empty;

        /// <summary>
        /// Steps are held as their base type, so the concrete subclass's Execute, Write and Read
        /// overrides are chosen by virtual dispatch.
        /// </summary>
        public List<Script_BaseData> mStoryDataList = new List<Script_BaseData>();
    }

    // 故事线头文件
    public class StoryHeadData
    {
        /// <summary>
        /// Written by Write as exactly two lines, which Read expects in the same order.
        /// </summary>
        public int mSceneID = 0;
        public string mStoryName = string.Empty;
        public string mSceneName = string.Empty;

        // 写入对象
        public void Write(StreamWriter writer)
        {
            if (writer == null)
                return;

            // Line one is 'mStoryName_<name>'. Read splits it at the first '_' only, so a name
            // such as 'a_b' comes back whole.
            string str = string.Format("mStoryName_{0}",mStoryName);
            writer.WriteLine(str);

            // Line two uses '#' between key and value and '|' between pairs. For example, scene
            // 'Town' with ID 3 gives 'mSceneName#Town|mSceneID#3'.
            str = string.Format("mSceneName#{0}|mSceneID#{1}", mSceneName,mSceneID);
            writer.WriteLine(str);
        }

        // 读取对象
        public void Read(StreamReader reader)
        {
            if (reader == null)
                return;

            // The reader must sit at the start of the two lines Write produced, and each ReadLine
            // consumes one of them.
            string str = reader.ReadLine();
            string[] strs = str.Split(new char[] { '_' }, 2);
            // If the key does not match, mStoryName keeps its value, but the line is still
            // consumed.
            if (strs[0].Equals("mStoryName"))
            {
                mStoryName = strs[1];
            }

            str = reader.ReadLine();
            // The two pairs may come in either order, and each is split on '#' into key and value.
            strs = str.Split('|');
            for (int i = 0; i < strs.Length; i++)
            {
                string[] strValues = strs[i].Split('#');
                if (strValues[0].Equals("mSceneName"))
                {
                    mSceneName = strValues[1];
                }
                else if (strValues[0].Equals("mSceneID"))
                {
                    mSceneID = Convert.ToInt32(strValues[1]);
                }
            }
        }
    }

    // 故事线文件头
    public class StoryFileHeadData
    {
        /// <summary>
        /// Length and offset are kept as long and parsed with Convert.ToInt64, so values beyond the
        /// int range round-trip.
        /// </summary>
        public string mName = string.Empty;
        public long mLength = 0;
        public long mOffset = 0;

        // 写入对象
        public void Write(StreamWriter writer)
        {
            if (writer == null)
                return;

            // Everything goes on one line. For example, name 'a_b', length 120 and offset 40 give
            // 'mName_a_b|mLength_120|mOffset_40'.
            string str = string.Format("mName_{0}|mLength_{1}|mOffset_{2}", mName, mLength, mOffset);
            writer.WriteLine(str);
        }

        // 读取对象
        public void Read(StreamReader reader)
        {
            if (reader == null)
                return;

            string str = reader.ReadLine();
            string[] strs = str.Split('|');
            for (int i = 0; i < strs.Length; i++)
            {
                // The limit of two keeps every '_' after the key inside the value, so 'mName_a_b'
                // yields 'a_b'. A '|' inside the name would start a new pair instead.
                string[] strValues = strs[i].Split(new char[] { '_' }, 2);
                if (strValues[0].Equals("mName"))
                {
                    mName = strValues[1];
                }
                else if (strValues[0].Equals("mLength"))
                {
                    mLength = Convert.ToInt64(strValues[1]);
                }
                else if (strValues[0].Equals("mOffset"))
                {
                    mOffset = Convert.ToInt64(strValues[1]);
                }
            }
        }
    }

    // 故事线事件触发器数据
    public class StoryEventTrrigerData
    {
        public string mEventName = string.Empty;            // 触发器事件名称
        public Vector3 mPostion = Vector3.zero;             // 触发器坐标
        public Vector3 mRotation = Vector3.zero;            // 触发器朝向

        // 球形
        public ETrrigerType mETrrigerType;
        public int mEventID = 0;
        /// <summary>
        /// Both the sphere radius and the box size are stored and serialized whatever mETrrigerType
        /// holds.
        /// </summary>
        public float mSphereRadius = 0;
        public Vector3 mColliderCenter = Vector3.zero;
        
        // 盒形
        public Vector3 mBoxSize = Vector3.zero;

        public int mSceneID = 0;

        public void Write(StreamWriter writer)
        {
            if (writer == null) return;
            string str = string.Empty;

            // The first line holds the scalar fields as key_value pairs joined by '|'. The enum is
            // formatted as its name, which Read turns back with Enum.Parse.
            str = string.Format("mETrrigerType_{0}|mEventID_{1}|mEventName_{2}|mSphereRadius_{3}|mSceneID_{4}", mETrrigerType, mEventID, mEventName, mSphereRadius, mSceneID);
            writer.WriteLine(str);

            // The second line holds four vectors, each as 'key|x_y_z', joined by '#'. For example,
            // position (1,2,3) is written as 'mPostion|1_2_3'.
            str = string.Format("mPostion|{0}_{1}_{2}#mRotation|{3}_{4}_{5}#mColliderCenter|{6}_{7}_{8}#mBoxSize|{9}_{10}_{11}",
                mPostion.x,mPostion.y,mPostion.z,
                mRotation.x, mRotation.y, mRotation.z,
                mColliderCenter.x, mColliderCenter.y, mColliderCenter.z,
                mBoxSize.x, mBoxSize.y, mBoxSize.z);
            writer.WriteLine(str);
        }

        public void Read(StreamReader reader)
        {
            if (reader == null) return;
            string str = reader.ReadLine();
            string[] strs = str.Split('|');
            for (int i = 0, iMax = strs.Length; i < iMax; i++)
            {
                string[] strValues = strs[i].Split(new char[] { '_' }, 2);
                if (strValues[0].Equals("mETrrigerType"))
                {
                    // Enum.Parse accepts the name written by Write; text that is neither a defined
                    // name nor a number throws.
                    mETrrigerType = (ETrrigerType)Enum.Parse(typeof(ETrrigerType), strValues[1]);
                }
                else if (strValues[0].Equals("mEventID"))
                {
                    mEventID = Convert.ToInt32(strValues[1]);
                }
                else if (strValues[0].Equals("mEventName"))
                {
                    // mEventName may contain '_' but not '|'.
                    mEventName = strValues[1];
                }
                else if (strValues[0].Equals("mSphereRadius"))
                {
                    mSphereRadius = Convert.ToSingle(strValues[1]);
                }
                else if (strValues[0].Equals("mSceneID"))
                {
                    mSceneID = Convert.ToInt32(strValues[1]);
                }
            }

            str = reader.ReadLine();
            // This line nests three separators: '#' between vectors, '|' between key and value,
            // and '_' between components.
            strs = str.Split('#');
            for (int i = 0, iMax = strs.Length; i < iMax; i++)
            {
                string[] strValues = strs[i].Split('|');
                if (strValues[0].Equals("mPostion"))
                {
                    // Exactly three components are read. The minus sign in '-1.5' is not a
                    // separator, so negative coordinates round-trip.
                    string[] strPos = strValues[1].Split('_');
                    mPostion = new Vector3(Convert.ToSingle(strPos[0]),Convert.ToSingle(strPos[1]),Convert.ToSingle(strPos[2]));
                }
                else if (strValues[0].Equals("mRotation"))
                {
                    string[] strPos = strValues[1].Split('_');
                    mRotation = new Vector3(Convert.ToSingle(strPos[0]), Convert.ToSingle(strPos[1]), Convert.ToSingle(strPos[2]));
                }
                else if (strValues[0].Equals("mColliderCenter"))
                {
                    string[] strPos = strValues[1].Split('_');
                    mColliderCenter = new Vector3(Convert.ToSingle(strPos[0]), Convert.ToSingle(strPos[1]), Convert.ToSingle(strPos[2]));
                }
                else if (strValues[0].Equals("mBoxSize"))
                {
                    string[] strPos = strValues[1].Split('_');
                    mBoxSize = new Vector3(Convert.ToSingle(strPos[0]), Convert.ToSingle(strPos[1]), Convert.ToSingle(strPos[2]));
                }
            }
        }
    }

    // 玩家移动射线故事线
    public class Script_PlayerMoveData : Script_BaseData
    {
        /// <summary>
        /// Execute overwrites this field's y with the ground height, so after execution the field,
        /// and any later Write, holds the snapped height.
        /// </summary>
        public Vector3 mTargetPos = Vector3.zero;
        /// <summary>
        /// Passed to SetRotation on the moved creature once the move ends.
        /// </summary>
        public Vector3 mTargetAspect = Vector3.zero;
        public bool mIsRun = false;
        /// <summary>
        /// When true, the end callback unlocks the local player's actions. When false, the player
        /// stays locked after the move.
        /// </summary>
        public bool mIsUnLockAction = true;

        /// <summary>
        /// The delegate is created once in the constructor, so every MoveTo call receives the same
        /// instance rather than a new one per Execute.
        /// </summary>
        private MovementActionEndCallBack m_MovementActionEndCallBack;

        public Script_PlayerMoveData()
        {
            m_MovementActionEndCallBack = MovementActionEndCallBack;
        }

        public override void Execute(float time)
        {
            // mIsHaveExecute is set even when no local player exists, in which case no move is
            // issued.
            base.Execute(time);
            mIsHaveExecute = true;
            if (PlayerObject.LocalPlayer != null)
            {
                // Assigning to mTargetPos.y changes the stored field itself, not a copy, because
                // the vector is a field of this object.
                mTargetPos.y = PhysicsUtil.GetGroundHeight(mTargetPos);
                // The move is issued first and the player is locked right after. The end callback
                // later restores rotation and, if mIsUnLockAction is set, unlocks.
                ActionInterface.Instance.MoveTo(PlayerObject.LocalPlayer, mTargetPos, 0, true, false, m_MovementActionEndCallBack);
                PlayerObject.LocalPlayer.LockAction(null);
            }
        }

        /// <summary>
        /// Invoked when the movement action finishes. isSucc is not consulted, so rotation and
        /// unlock happen whether or not the move succeeded.
        /// </summary>
        public void MovementActionEndCallBack(bool isSucc, CreatureObject co, object value)
        {
            if (co != null)
            {
                co.SetRotation(mTargetAspect);
            }

            if (mIsUnLockAction)
            {
                PlayerObject.LocalPlayer.UnlockAction();
            }
        }

        // 写入对象
        public override void Write(StreamWriter writer)
        {
            if (writer == null)
                return;

            base.Write(writer);

            // Two lines follow the base data: the target vectors as 'key|x_y_z' joined by '#',
            // then the flags as 'key|True' or 'key|False'.
            string str = string.Format("mTargetPos|{0}_{1}_{2}#mTargetAspect|{3}_{4}_{5}", mTargetPos.x, mTargetPos.y, mTargetPos.z, mTargetAspect.x, mTargetAspect.y, mTargetAspect.z);
            writer.WriteLine(str);

            str = string.Format("mIsRun|{0}#mIsUnLockAction|{1}", mIsRun, mIsUnLockAction);
            writer.WriteLine(str);
        }

        // 读取对象
        public override void Read(StreamReader reader)
        {
            if (reader == null)
                return;

            base.Read(reader);

            string str = reader.ReadLine();
            string[] strs = str.Split('#');
            for (int i = 0, iMax = strs.Length; i < iMax; i++)
            {
                string[] strValues = strs[i].Split('|');
                if (strValues[0].Equals("mTargetPos"))
                {
                    string[] pos = strValues[1].Split('_');
                    mTargetPos = new Vector3(Convert.ToSingle(pos[0]),Convert.ToSingle(pos[1]),Convert.ToSingle(pos[2]));
                }
                else if (strValues[0].Equals("mTargetAspect"))
                {
                    string[] pos = strValues[1].Split('_');
                    mTargetAspect = new Vector3(Convert.ToSingle(pos[0]), Convert.ToSingle(pos[1]), Convert.ToSingle(pos[2]));
                }
            }

            str = reader.ReadLine();
            strs = str.Split('#');
            for (int i = 0; i < strs.Length; i++)
            {
                string[] strValues = strs[i].Split('|');
                if (strValues[0].Equals("mIsRun"))
                {
                    // Convert.ToBoolean accepts the 'True' and 'False' text that bool formatting
                    // produced in Write.
                    mIsRun = Convert.ToBoolean(strValues[1]);
                }
                else if (strValues[0].Equals("mIsUnLockAction"))
                {
                    mIsUnLockAction = Convert.ToBoolean(strValues[1]);
                }
            }
        }
    }

    // 玩家锁定操作故事线
    public class Script_PlayerLockActionData : Script_BaseData
    {
        /// <summary>
        /// True locks the local player's actions on Execute; false unlocks them.
        /// </summary>
        public bool mIsLock = false;

        public Script_PlayerLockActionData()
        {

        }

        public override void Execute(float time)
        {
            base.Execute(time);
            mIsHaveExecute = true;
            if (PlayerObject.LocalPlayer != null)
            {
                if (mIsLock)
                {
                    // Before locking, a move is issued to the position the player already
                    // occupies, with no end callback, and only then is the player locked.
                    Action.ActionInterface.Instance.MoveTo(PlayerObject.LocalPlayer, PlayerObject.LocalPlayer.GetPosition(), 0, true, false, null);
                    PlayerObject.LocalPlayer.LockAction(null);
                }
                else
                {
                    PlayerObject.LocalPlayer.UnlockAction();
                }
            }
        }

        // 写入对象
        public override void Write(StreamWriter writer)
        {
            if (writer == null)
                return;

            base.Write(writer);

            // One line, 'mIsLock_True' or 'mIsLock_False'. Read splits it on '_' and parses the
            // second part.
            string str = string.Format("mIsLock_{0}", mIsLock);
            writer.WriteLine(str);
        }

        // 读取对象
        public override void Read(StreamReader reader)
        {
            if (reader == null)
                return;

            base.Read(reader);

            string str = reader.ReadLine();
            string[] strs = str.Split('_');
            if (strs[0].Equals("mIsLock"))
            {
                mIsLock = Convert.ToBoolean(strs[1]);
            }
        }
    }

    // 玩家改场景故事线
    public class Script_PlayerTransferData : Script_BaseData
    {
        /// <summary>
        /// Round-trips through Write and Read; with the default value the line is 'mValue_1'.
        /// </summary>
        public int mValue = 1;

        public Script_PlayerTransferData()
        {

        }

        public override void Execute(float time)
        {
            base.Execute(time);
            mIsHaveExecute = true;
            // The message carries a null payload, so listeners of StoryPlayerTransfer get no data
            // from this step.
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryPlayerTransfer, null);
        }

        // 写入对象
        public override void Write(StreamWriter writer)
        {
            if (writer == null)
                return;

            base.Write(writer);

            string str = string.Format("mValue_{0}", mValue);
            writer.WriteLine(str);
        }

        // 读取对象
        public override void Read(StreamReader reader)
        {
            if (reader == null)
                return;

            base.Read(reader);

            // Reads one line, 'mValue_<n>'. For example, 'mValue_2' sets mValue to 2, and any
            // other key leaves it unchanged.
            string str = reader.ReadLine();
            string[] strs = str.Split('_');
            if (strs[0] == "mValue")
            {
                mValue = Convert.ToInt32(strs[1]);
            }
        }
    }

    // 连线表现数据
    public class Script_PlayLineEffectData : Script_BaseData
    {
        /// <summary>
        /// A value of 0 skips the object lookup in Execute, so null is passed to LaunchLine for
        /// that end, together with mStartPoint or mTargetPoint.
        /// </summary>
        public ulong mReleaserGUID;
        public ulong mTargetGUID;

        public Vector3 mStartPoint = Vector3.zero;
        public Vector3 mTargetPoint = Vector3.zero;

        /// <summary>
        /// Speed, effect names, times and offset are passed to LaunchLine as they are.
        /// </summary>
        public float mSpeed;
        public string mLaunchEffectName;
        public string mEffectName;
        public string mHitEffectName;

        /// <summary>
        /// Stored as int but handed to LaunchLine as strings via ToString.
        /// </summary>
        public int mStartMountID;
        public int mHitID;

        public float mDuringTime;
        public float mDisTime;
        public float mEndOffset;

        public int mSoundID;
        public float mDelay;

        /// <summary>
        /// Lines launched by this step, kept so ClearAll can release them. The list is created in
        /// Start, so Start must run before Execute adds to it.
        /// </summary>
        private List<LineObject> m_List;

        public Script_PlayLineEffectData()
        {

        }

        public override void Start()
        {
            base.Start();
            // Each Start replaces the list with a new, empty one.
            m_List = new List<LineObject>();
        }
        
        public override void Execute(float time)
        {
            base.Execute(time);
            mIsHaveExecute = true;

            LogicObjectBase ro = null;
            if (mReleaserGUID != 0)
            {
                // If no object has this client GUID, ro stays null and no visibility change is
                // made.
                ro = LogicObjectManager.Instance.FindObjectFromClientGUID(mReleaserGUID);
            }

            if (ro != null)
            {
                // Both ends are made visible before the line is launched.
                ro.Visible = true;
            }

            LogicObjectBase to = null;
            if (mTargetGUID != 0)
            {
                to = LogicObjectManager.Instance.FindObjectFromClientGUID(mTargetGUID);
            }

            if (to != null)
            {
                to.Visible = true;
            }

            // 连线
            if (LineSystem.Instance != null)
            {
                // LaunchLine may return null, in which case nothing is recorded for ClearAll.
                LineObject obj = LineSystem.Instance.LaunchLine(ro, mStartPoint, to, mTargetPoint, mSpeed, mLaunchEffectName, mEffectName, mHitEffectName,mStartMountID.ToString() ,mHitID.ToString(), mDuringTime, mDisTime, mEndOffset);
                if (obj != null)
                {
                    m_List.Add(obj);
                }
            }

            // 音效
            if (mSoundID != 0)
            {
                // Same 'soundID|delay' payload as Script_SoundData. For example, ID 12 with delay
                // 0.5 gives '12|0.5'; ID 0 sends nothing.
                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StorySound, string.Format("{0}|{1}", mSoundID, mDelay));
            }

            // The step is ended inside Execute, right after launching, without waiting for the
            // line to finish.
            base.End();
        }


        // 清除
        public void ClearAll()
        {
            // Calls Releaser on each non-null line, then empties the list, so a second call finds
            // nothing. If Start never ran, m_List is null and the call does nothing.
            if (m_List != null) 
            {
                for (int i = 0, iMax = m_List.Count; i < iMax; i++)
                {
                    if (m_List[i] != null)
                    {
                        m_List[i].Releaser();
                    }
                }

                m_List.Clear();
            }
        }

        // 写入对象
        public override void Write(StreamWriter writer)
        {
            if (writer == null)
                return;

            base.Write(writer);

            string str = string.Empty;

            // The first line holds thirteen scalar fields as key#value pairs joined by '|'. A null
            // effect name is formatted as empty text.
            str = string.Format("mReleaserGUID#{0}|mTargetGUID#{1}|mSpeed#{2}|mLaunchEffectName#{3}|mEffectName#{4}|mHitEffectName#{5}|mStartMountID#{6}|mHitID#{7}|mDuringTime#{8}|mDisTime#{9}|mEndOffset#{10}|mSoundID#{11}|mDelay#{12}",
                mReleaserGUID, mTargetGUID,mSpeed,mLaunchEffectName,mEffectName,mHitEffectName, mStartMountID, mHitID, mDuringTime, mDisTime, mEndOffset,mSoundID,mDelay);
            writer.WriteLine(str);

            str = string.Format("mStartPoint|{0}_{1}_{2}#mTargetPoint|{3}_{4}_{5}", mStartPoint.x,mStartPoint.y,mStartPoint.z,mTargetPoint.x,mTargetPoint.y,mTargetPoint.z);
            writer.WriteLine(str);
        }

        // 读取对象
        public override void Read(StreamReader reader)
        {
            if (reader == null)
                return;

            base.Read(reader);

            string str = reader.ReadLine();
            string[] strs = str.Split('|');
            for (int i = 0, iMax = strs.Length; i < iMax; i++)
            {
                // Split on '#' without a limit: element 0 is the key and element 1 the value.
                string[] strValues = strs[i].Split('#');
                if (strValues[0].Equals("mReleaserGUID"))
                {
                    mReleaserGUID = Convert.ToUInt64(strValues[1]);
                }
                else if (strValues[0].Equals("mTargetGUID"))
                {
                    mTargetGUID = Convert.ToUInt64(strValues[1]);
                }
                else if (strValues[0].Equals("mSpeed"))
                {
                    mSpeed = Convert.ToSingle(strValues[1]);
                }
                else if (strValues[0].Equals("mLaunchEffectName"))
                {
                    // An effect name that was null when written comes back as an empty string,
                    // since nothing followed '#'.
                    mLaunchEffectName = strValues[1];
                }
                else if (strValues[0].Equals("mEffectName"))
                {
                    mEffectName = strValues[1];
                }
                else if (strValues[0].Equals("mHitEffectName"))
                {
                    mHitEffectName = strValues[1];
                }
                else if (strValues[0].Equals("mStartMountID"))
                {
                    mStartMountID = Convert.ToInt32(strValues[1]);
                }
                else if (strValues[0].Equals("mHitID"))
                {
                    mHitID = Convert.ToInt32(strValues[1]);
                }
                else if (strValues[0].Equals("mDuringTime"))
                {
                    mDuringTime = Convert.ToSingle(strValues[1]);
                }
                else if (strValues[0].Equals("mDisTime"))
                {
                    mDisTime = Convert.ToSingle(strValues[1]);
                }
                else if (strValues[0].Equals("mEndOffset"))
                {
                    mEndOffset = Convert.ToSingle(strValues[1]);
                }
                else if (strValues[0].Equals("mSoundID"))
                {
                    mSoundID = Convert.ToInt32(strValues[1]);
                }
                else if (strValues[0].Equals("mDelay"))
                {
                    mDelay = Convert.ToSingle(strValues[1]);
                }
            }

            str = reader.ReadLine();
            // The second line uses the vector layout 'key|x_y_z', joined by '#'.
            strs = str.Split('#');
            for (int i = 0, iMax = strs.Length; i < iMax; i++)
            {
                string[] strValues = strs[i].Split('|');
                if (strValues[0].Equals("mStartPoint"))
                {
                    string[] pos = strValues[1].Split('_');
                    mStartPoint = new Vector3(Convert.ToSingle(pos[0]),Convert.ToSingle(pos[1]),Convert.ToSingle(pos[2]));
                }
                else if (strValues[0].Equals("mTargetPoint"))
                {
                    string[] pos = strValues[1].Split('_');
                    mTargetPoint = new Vector3(Convert.ToSingle(pos[0]), Convert.ToSingle(pos[1]), Convert.ToSingle(pos[2]));
                }
            }
        }
    }

    // 等待事件故事线
    public class Script_WaitEventData : Script_BaseData
    {
        /// <summary>
        /// Compared exactly with the message value in OnStoryWaitEvent; only an equal name ends the
        /// wait.
        /// </summary>
        public string mWaitEventName = string.Empty;

        /// <summary>
        /// Payload of both the StoryPause and the StoryContinue messages.
        /// </summary>
        public string mStoryName = string.Empty;

        /// <summary>
        /// The handler is cached once, so AddNotify receives a stable delegate instance.
        /// </summary>
        private LogicalMessageNotifyCallback m_OnStoryWaitEvent;

        public Script_WaitEventData()
        {
            m_OnStoryWaitEvent = OnStoryWaitEvent;
        }

        public override void Execute(float time)
        {
            // Unlike the other steps, Execute leaves mIsHaveExecute unset. It becomes true only
            // when the awaited event arrives.
            base.Execute(time);

            // 暂停故事线播放
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryPause, mStoryName);
            // Registers the handler with mGUID as the third argument. The handler reacts only when
            // the attach it receives equals mGUID.
            LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.StoryWaitEvent, m_OnStoryWaitEvent, mGUID);

            // End is called right after registering; completion is signalled later by
            // mIsHaveExecute and the StoryContinue message.
            base.End();
        }

        private void OnStoryWaitEvent(object value,object attach)
        {
            // Messages missing either a value or an attach are ignored.
            if (value == null || attach == null)
                return;

            String vStr = value.ToString();
            int vIntID = Convert.ToInt32(attach);

            // For example, a message whose value equals mWaitEventName with attach 7 completes
            // only the step whose mGUID is 7. Any other pair leaves the wait in place.
            if (vStr.Equals(mWaitEventName) == true && vIntID == mGUID)
            {
                mIsHaveExecute = true;

                // 恢复故事线播放
                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryContinue, mStoryName);
                // Unregisters after the first match, so later events with the same name do not
                // resume the story again.
                LogicalMessageNotify.Instance.RemoveNotify(ELogicalMessageType.StoryWaitEvent,OnStoryWaitEvent);
            }
        }

        // 写入对象
        public override void Write(StreamWriter writer)
        {
            if (writer == null)
                return;

            base.Write(writer);

            // One line, 'mWaitEventName_<name>|mStoryName_<name>'. Read splits each pair at the
            // first '_', so the names may contain '_' but not '|'.
            string str = string.Format("mWaitEventName_{0}|mStoryName_{1}", mWaitEventName,mStoryName);
            writer.WriteLine(str);
        }

        // 读取对象
        public override void Read(StreamReader reader)
        {
            if (reader == null)
                return;

            base.Read(reader);

            string str = reader.ReadLine();
            string[] strs = str.Split('|');
            for (int i = 0, iMax = strs.Length; i < iMax; i++)
            {
                string[] strValues = strs[i].Split(new char[] { '_' }, 2);
                if (strValues[0].Equals("mWaitEventName"))
                {
                    mWaitEventName = strValues[1];
                }
                else if (strValues[0].Equals("mStoryName"))
                {
                    mStoryName = strValues[1];
                }
            }
        }
    }

    // 声音故事线
    public class Script_SoundData : Script_BaseData
    {
        /// <summary>
        /// 0 means no sound: Execute sends no message but still marks the step as executed.
        /// </summary>
        public int mSoundID = 0;

        public float mDelay = 0;

        public Script_SoundData()
        {

        }

        public override void Execute(float time)
        { 
            base.Execute(time);
            mIsHaveExecute = true;
            if (mSoundID != 0)
            {
                // The payload is 'soundID|delay'; for example, ID 5 with a delay of 1.5 gives
                // '5|1.5'.
                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StorySound, string.Format("{0}|{1}", mSoundID, mDelay));
            }
        }

        // 写入对象
        public override void Write(StreamWriter writer)
        {
            if (writer == null)
                return;

            base.Write(writer);

            // One line, 'mSoundID_<id>|mDelay_<delay>', after the base data.
            string str = string.Format("mSoundID_{0}|mDelay_{1}", mSoundID,mDelay);
            writer.WriteLine(str);
        }

        // 读取对象
        public override void Read(StreamReader reader)
        {
            if (reader == null)
                return;

            base.Read(reader);

            string str = reader.ReadLine();
            string[] strs = str.Split('|');
            for (int i = 0, iMax = strs.Length; i < iMax; i++)
            {
                // Split on every '_', taking element 1 as the value.
                string[] strValues = strs[i].Split('_');
                if (strValues[0].Equals("mSoundID"))
                {
                    mSoundID = Convert.ToInt32(strValues[1]);
                }
                else if (strValues[0].Equals("mDelay")) 
                {
                    mDelay = Convert.ToSingle(strValues[1]);
                }
            }
        }
    }

    // 屏蔽数据故事线
    public class Script_ShieldData : Script_BaseData
    {
        /// <summary>
        /// Nine flags, all true by default, written and read by name on one line. A key missing
        /// from the line keeps its current value.
        /// </summary>
        public bool mNPC = true;

        public bool mMonster = true;

        public bool mBoss = true;

        public bool mPets = true;

        public bool mCountry = true;

        public bool mPlayerInfo = true;

        public bool mOtherPlayer = true;

        public bool mOtherPlayerEffect = true;

        public bool mUI = true;

        public Script_ShieldData()
        {

        }

        public override void Execute(float time)
        {
            base.Execute(time);
            mIsHaveExecute = true;

            // The nine flags go to LogicSourceNotifyData.G in this fixed order, and its result
            // becomes the StoryShield message payload.
            LogicNotifyDataBase lBase = LogicSourceNotifyData.G(mNPC, mMonster, mBoss, mPets, mCountry, mPlayerInfo, mOtherPlayer, mOtherPlayerEffect, mUI);
            LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryShield, lBase);
        }

        // 写入对象
        public override void Write(StreamWriter writer)
        {
            if (writer == null)
                return;

            base.Write(writer);

            // The key order here matches the argument order of G in Execute. Read matches by key,
            // so the order of pairs in the file does not matter.
            string str = string.Format("mNPC_{0}|mMonster_{1}|mBoss_{2}|mPets_{3}|mCountry_{4}|mPlayerInfo_{5}|mOtherPlayer_{6}|mOtherPlayerEffect_{7}|mUI_{8}",
                mNPC, mMonster, mBoss, mPets, mCountry, mPlayerInfo, mOtherPlayer, mOtherPlayerEffect, mUI);
            writer.WriteLine(str);
        }

        // 读取对象
        public override void Read(StreamReader reader)
        {
            if (reader == null)
                return;

            base.Read(reader);

            string str = reader.ReadLine();
            string[] strs = str.Split('|');
            for (int i = 0; i < strs.Length; i++)
            {
                // Each pair is 'key_True' or 'key_False'; element 1 is parsed with
                // Convert.ToBoolean.
                string[] strValues = strs[i].Split('_');
                if (strValues[0].Equals("mNPC"))
                {
                    mNPC = Convert.ToBoolean(strValues[1]); ;
                }
                else if (strValues[0].Equals("mMonster"))
                {
                    mMonster = Convert.ToBoolean(strValues[1]); ;
                }
                else if (strValues[0].Equals("mBoss"))
                {
                    mBoss = Convert.ToBoolean(strValues[1]); ;
                }
                else if (strValues[0].Equals("mPets"))
                {
                    mPets = Convert.ToBoolean(strValues[1]); ;
                }
                else if (strValues[0].Equals("mCountry"))
                {
                    mCountry = Convert.ToBoolean(strValues[1]); ;
                }
                else if (strValues[0].Equals("mPlayerInfo"))
                {
                    mPlayerInfo = Convert.ToBoolean(strValues[1]); ;
                }
                else if (strValues[0].Equals("mOtherPlayer"))
                {
                    mOtherPlayer = Convert.ToBoolean(strValues[1]); ;
                }
                else if (strValues[0].Equals("mOtherPlayerEffect"))
                {
                    mOtherPlayerEffect = Convert.ToBoolean(strValues[1]); ;
                }
                else if (strValues[0].Equals("mUI"))
                {
                    mUI = Convert.ToBoolean(strValues[1]); ;
                }
            }
        }
    }
}
