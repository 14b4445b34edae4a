/*
 * Makes a story model jump through a list of target points, one after another. Each Execute call
 * starts at most the first jump not yet done. The jump-end callback calls Execute again, so the
 * jumps chain without waiting for the story clock. Once every jump is flagged, the next call marks
 * the whole step done. Start clears the per-jump flags so the sequence can replay. Write and Read
 * store the model GUID, a count line and one line per jump, in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace StoryEditor
{
    /// <summary>
    /// One jump: its target point, its duration and its gravity value, plus a runtime flag that is
    /// not saved.
    /// </summary>
    public class StoryModelJumpData
    {
        //是否已经执行 
        public bool mIsHaveExecute = false;

        //位置坐标 
        public Vector3 mPos = Vector3.zero;

        //跳跃时间 
        public float mJumpTime = 0;

        //重力系数 
        public float mG = -9.8f;
    }

    public class Script_ModelJumpData : Script_BaseData
    {
        //角色GUID 
        public ulong mModelGameID = 0;

        //跳跃数据列表 
        public List<StoryModelJumpData> mStoryModelJumpDataList = new List<StoryModelJumpData>();

        private Action.SubAction.JumpActionEndCallBack m_JumpActionEndCallBack;

        public Script_ModelJumpData()
        {
            // The method group is turned into a delegate once here, so every JumpTo call passes
            // the same instance instead of creating a new one.
            m_JumpActionEndCallBack = JumpActionEndCallBack;
        }

        public override void Start()
        {
            base.Start();
            //重置所有跳跃的执行状态 
            for (int i = 0; i < mStoryModelJumpDataList.Count; i++)
            {
                mStoryModelJumpDataList[i].mIsHaveExecute = false;
            }
        }

        //触发跳跃消息 
        public override void Execute(float time)
        {
            base.Execute(time);
            //如果所有跳跃消息list里面还有未执行的跳跃 
            if (mStoryModelJumpDataList.Exists(x => { return !x.mIsHaveExecute; }))
            {
                //执行未执行的跳跃 
                for (int i = 0; i < mStoryModelJumpDataList.Count; i++)
                {
                    // Only the first pending entry runs; the break below stops the loop, so one
                    // call starts one jump.
                    if (!mStoryModelJumpDataList[i].mIsHaveExecute)
                    {
                        CreatureObject obj = LogicObjectManager.Instance.FindObjectFromClientGUID(mModelGameID);
                        if (null != obj)
                        {
                            // The model is made visible before it jumps, so a hidden model appears
                            // first.
                            obj.Visible = true;
                            Action.ActionInterface.Instance.JumpTo(obj,
                                                                    mStoryModelJumpDataList[i].mPos,
                                                                    mStoryModelJumpDataList[i].mJumpTime,
                                                                    mStoryModelJumpDataList[i].mG,
                                                                    m_JumpActionEndCallBack,
                                                                    null);

                        }
                        // The entry is flagged even when the model is missing. With no jump there
                        // is no callback, so the next entry waits for a later Execute call.
                        mStoryModelJumpDataList[i].mIsHaveExecute = true;
                        break;
                    }
                }
            }
            else//如果所有跳跃消息list里面都已经执行过了 
            {
                mIsHaveExecute = true;
            }
            // End is called on every pass, including passes that only start a jump.
            End();
        }

        /// <summary>
        /// 跳跃结束回调 
        /// </summary>
        /// <param name="gameObject"></param>
        /// <param name="param"></param>
        public void JumpActionEndCallBack(CreatureObject gameObject, object param)
        {
            // Time is passed as 0 because, apart from base.Execute, this class does not use it.
            // The call starts the next pending jump or, when none remain, marks the step done.
            Execute(0f);
        }

        public override void Write(StreamWriter writer)
        {
            if (null == writer)
            {
                return;
            }
            base.Write(writer);
            // The format is "mModelGameID_<id>", then "Count_<n>", then n lines such as
            // "mPos#1_0_2|mJumpTime#0.5|mG#-9.8".
            string str = string.Format("mModelGameID_{0}", mModelGameID);
            writer.WriteLine(str);

            int count = mStoryModelJumpDataList.Count;
            str = string.Format("Count_{0}", count);
            writer.WriteLine(str);
            for (int i = 0; i < count; i++)
            {
                str = string.Format("mPos#{0}_{1}_{2}|mJumpTime#{3}|mG#{4}",
                                    mStoryModelJumpDataList[i].mPos.x,
                                    mStoryModelJumpDataList[i].mPos.y,
                                    mStoryModelJumpDataList[i].mPos.z,
                                    mStoryModelJumpDataList[i].mJumpTime,
                                    mStoryModelJumpDataList[i].mG);
                writer.WriteLine(str);
            }
        }

        public override void Read(StreamReader reader)
        {
            if (null == reader)
            {
                return;
            }
            base.Read(reader);
            string str = reader.ReadLine();
            string[] subArr = str.Split('|');
            for (int i = 0; i < subArr.Length; i++)
            {
                // The split is at '_'; a GUID holds no '_', so index 1 is the whole number.
                string[] sArrSub = subArr[i].Split('_');

                if (sArrSub[0].Equals("mModelGameID"))
                {
                    mModelGameID = System.Convert.ToUInt64(sArrSub[1]);
                }
            }

            str = reader.ReadLine();
            subArr = str.Split('_');
            int count = 0;
            if (subArr[0].Equals("Count"))
            {
                count = System.Convert.ToInt32(subArr[1]);
            }
            // The list is replaced only when jumps follow; a count of zero keeps whatever list the
            // object already had.
            if (count > 0)
            {
                mStoryModelJumpDataList = new List<StoryModelJumpData>();
            }
            for (int i = 0; i < count; i++)
            {
                StoryModelJumpData mStoryModelJumpData = new StoryModelJumpData();
                str = reader.ReadLine();
                subArr = str.Split('|');
                for (int j = 0; j < subArr.Length; j++)
                {
                    // Each piece splits at '#' into key and value, and the mPos value is split
                    // again at '_' into x, y and z.
                    string[] sArrSub = subArr[j].Split('#');

                    if (sArrSub[0].Equals("mPos"))
                    {
                        string[] posArr = sArrSub[1].Split('_');
                        mStoryModelJumpData.mPos = new Vector3(System.Convert.ToSingle(posArr[0]),
                                                System.Convert.ToSingle(posArr[1]),
                                                                System.Convert.ToSingle(posArr[2]));
                    }

                    if (sArrSub[0].Equals("mJumpTime"))
                    {
                        mStoryModelJumpData.mJumpTime = Convert.ToSingle(sArrSub[1]);
                    }

                    if (sArrSub[0].Equals("mG"))
                    {
                        mStoryModelJumpData.mG = Convert.ToSingle(sArrSub[1]);
                    }
                }

                mStoryModelJumpDataList.Add(mStoryModelJumpData);
            }

        }
    }
}
