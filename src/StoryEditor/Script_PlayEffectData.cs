/*
 * Plays a standalone story effect at a saved position. When flagged as a start effect, it only
 * sends a StoryEffect message with the duration. Spawned effects are registered with
 * StoryObjectController under the story name and mModelGameID, which is how other story steps find
 * them, and are kept in a list that ClearAll releases. Start creates that list and must run before
 * Execute. Write and Read store two lines after the base data: first the fields, then the position
 * and angle vectors.
 */
using System.Collections.Generic;
using System.IO;
using Effect;
using Logic.Mono;
using UnityEngine;

namespace StoryEditor
{
    public class Script_PlayEffectData : Script_BaseData
    {
        public float mDuration = 0;
        /// <summary>
        /// When true, Execute only sends the StoryEffect message and spawns nothing.
        /// </summary>
        public bool mIsStartEffect = false;

        /// <summary>
        /// Key under which the spawned effect is registered; it is reset from mGUID whenever the
        /// effect name changes.
        /// </summary>
        public ulong mModelGameID = 0;

        public int mSoundID = 0;

        //延迟播放音效时间
        public float mDelay = 0;

        public string mStoryName = string.Empty;

        private string m_EffectName = string.Empty;
        /// <summary>
        /// The setter ignores null, empty or unchanged names.
        /// </summary>
        public string mEffectName
        {
            get { return m_EffectName; }
            set 
            { 
                SetEffectName(value);
            }
        }

        public Vector3 mPos = Vector3.zero;
        public Vector3 mForward = Vector3.zero;

        /// <summary>
        /// Effects spawned since the last Start. The list is null until Start runs, so ClearAll
        /// does nothing before then.
        /// </summary>
        private List<EffectObject> m_List = null;

        public override void Start()
        {
            base.Start();
            m_List = new List<EffectObject>();
        }

        /// <summary>
        /// 剧情动画播放
        /// </summary>
        /// <param name="time"></param>
        public override void Execute(float time)
        {
            base.Execute(time);
            
            // The step ends after this one call.
            mIsHaveExecute = true;

            if (mIsStartEffect)
            {
                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StoryEffect, mDuration);
            }
            else
            {
                // mForward is also applied below as the render object's Euler angles.
                EffectObject mEffectObject = EffectController.Instance.PlayEffect2(mEffectName, mPos, mForward, mDuration, null, null, true);
                if (null != mEffectObject)
                {
                    mEffectObject.RenderGameObject.transform.eulerAngles = mForward;
                    // Registered so Script_ModelTweenData steps of Effect type can find it by
                    // story name and GUID.
                    StoryObjectController.Instance.AddObject(mStoryName, mModelGameID, mEffectObject);
                    
                    m_List.Add(mEffectObject);
                }

                if (mSoundID != 0)
                {
                    // The sound is sent on the spawn path even when the effect failed to spawn.
                    LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StorySound, mSoundID + "|" + mDelay);
                }
            }
        }

        /// <summary>
        /// 剧情特效释放
        /// </summary>
        public void ClearAll()
        {
            // The null checks cover a list never created by Start and any null entries; the list
            // is emptied afterward.
            if (null != m_List)
            {
                for (int i = 0, imax = m_List.Count; i < imax; i++)
                {
                    if (null != m_List[i])
                    {
                        m_List[i].Release();
                    }
                }
                m_List.Clear();
            }
        }

        private void SetEffectName(string value)
        {
            if (string.IsNullOrEmpty(value) ||
                m_EffectName.Equals(value))
            {
                return;
            }

            m_EffectName = value;
            // For example, mGUID 7 gives 100007. Renaming the effect again overwrites any hand-set
            // ID.
            mModelGameID = 100000 + System.Convert.ToUInt64(mGUID);
        }

        public override void Write(StreamWriter writer)
        {
            if (null == writer)
            {
                return;
            }
            base.Write(writer);
            string str = string.Empty;
            // mEffectName comes before mModelGameID here, so on Read the saved ID overwrites the
            // one the setter derives.
            str = string.Format("mEffectName|{0}#mDuration|{1}#mIsStartEffect|{2}#mStoryName|{3}#mModelGameID|{4}#mSoundID|{5}#mDelay|{6}",
                                mEffectName, mDuration, mIsStartEffect, mStoryName, mModelGameID, mSoundID, mDelay);
            writer.WriteLine(str);

            // The second line holds name|x_y_z pairs joined by '#'.
            str = string.Format("mPos|{0}_{1}_{2}#mForward|{3}_{4}_{5}",
                                mPos.x, mPos.y, mPos.z,
                                mForward.x, mForward.y, mForward.z);
            writer.WriteLine(str);
        }

        public override void Read(StreamReader reader)
        {
            if (null == reader)
            {
                return;
            }
            base.Read(reader);

            string str = reader.ReadLine();
            // The line is split at '#' and then at '|', the reverse of Script_ModelEffectData's
            // first line.
            string[] sArr = str.Split('#');
            for (int i = 0, imax = sArr.Length; i < imax; ++i)
            {
                string[] sArrSub = sArr[i].Split('|');

                if (sArrSub[0].Equals("mEffectName"))
                {
                    // This goes through the setter, which also changes mModelGameID; the later
                    // mModelGameID token then restores the saved value.
                    mEffectName = sArrSub[1];
                }
                else if (sArrSub[0].Equals("mDuration"))
                {
                    mDuration = System.Convert.ToSingle(sArrSub[1]);
                }
                else if (sArrSub[0].Equals("mIsStartEffect"))
                {
                    mIsStartEffect = System.Convert.ToBoolean(sArrSub[1]);
                }
                else if (sArrSub[0].Equals("mStoryName"))
                {
                    mStoryName = sArrSub[1];
                }
                else if (sArrSub[0].Equals("mModelGameID"))
                {
                    mModelGameID = System.Convert.ToUInt64(sArrSub[1]);
                }
                else if (sArrSub[0].Equals("mSoundID"))
                {
                    mSoundID = System.Convert.ToInt32(sArrSub[1]);
                }
                else if (sArrSub[0].Equals("mDelay"))
                {
                    mDelay = System.Convert.ToSingle(sArrSub[1]);
                }
            }

            str = reader.ReadLine();
            sArr = str.Split('#');
            for (int i = 0, imax = sArr.Length; i < imax; ++i)
            {
                string[] sArrSub = sArr[i].Split('|');

                if (sArrSub[0].Equals("mPos"))
                {
                    string[] posArr = sArrSub[1].Split('_');
                    mPos = new Vector3(System.Convert.ToSingle(posArr[0]),
                                            System.Convert.ToSingle(posArr[1]),
                                            System.Convert.ToSingle(posArr[2]));
                }
                else if (sArrSub[0].Equals("mForward"))
                {
                    string[] posArr = sArrSub[1].Split('_');
                    mForward = new Vector3(System.Convert.ToSingle(posArr[0]),
                                            System.Convert.ToSingle(posArr[1]),
                                            System.Convert.ToSingle(posArr[2]));
                }
            }
        }
    }
}
