/*
 * Moves one or more story models along saved paths, each starting once the story clock passes its
 * own start time. Execute fires every pending entry whose start time has passed and issues a path
 * move whose end callback receives the model GUID. The callback finds the entry by that GUID and
 * turns the model to the saved Y angle. The step is marked done only on a call that finds every
 * entry already fired. Write and Read use a count line, then for each entry a field line, a path
 * count line and one line per point, in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace StoryEditor
{
    /// <summary>
    /// One model's move: when it starts, which model, its path, its final Y angle, the run flag and
    /// an optional sound.
    /// </summary>
    public class StoryModelMoveData
    {
        //是否已经执行 
        public bool mIsHaveExecute = false;
        //场景剧情触发时间 
        public float mStartTime = 0;
        //角色GUID 
        public ulong mModelGameID = 0;
        //角色模型ID 
        public int mModelTableID = 0;
        //角度 
        public float mAspectY = 0;
        /// <summary>
        /// Points in order; the whole list and its count are handed to MoveFromPath.
        /// </summary>
        public List<Vector3> mPath = new List<Vector3>();
        /// <summary>
        /// Sound table ID; 0 sends no sound message.
        /// </summary>
        public int mSoundID = 0;
        //延迟播放音效时间
        public float mDelay = 0;

        public bool mIsRun = false;
    }

    public class Script_ModelMoveData : Script_BaseData
    {
        //移动数据列表 
        public List<StoryModelMoveData> mStoryModelMoveDataList = new List<StoryModelMoveData>();

        private Action.SubAction.MovementActionEndCallBack m_MovementActionEndCallBack;

        public Script_ModelMoveData()
        {
            // The delegate is created once, so every MoveFromPath call passes the same instance.
            m_MovementActionEndCallBack = MovementActionEndCallBack;
        }

        public override void Start()
        {
            base.Start();
            //重置所有移动消息的执行状态 
            for (int i = 0; i < mStoryModelMoveDataList.Count; i++)
            {
                // The flags are cleared so each entry fires again when the story is replayed.
                mStoryModelMoveDataList[i].mIsHaveExecute = false;
            }
        }

        //触发添加移动地图消息 
        public override void Execute(float time)
        {
            base.Execute(time);
            //如果所有移动地图消息list里面还有未执行的移动地图 
            if (mStoryModelMoveDataList.Exists(x => { return !x.mIsHaveExecute; }))
            {
                //执行未执行的移动地图 
                for (int i = 0, imax = mStoryModelMoveDataList.Count; i < imax; i++)
                {
                    // The comparison is strict. With mStartTime 2, a call at time 2.0 does nothing
                    // and the next call past 2 fires the entry. Several entries can fire in the
                    // same call.
                    if (time > mStoryModelMoveDataList[i].mStartTime &&
                       !mStoryModelMoveDataList[i].mIsHaveExecute)
                    {
                        // The object is looked up fresh at each firing and handed to MoveFromPath
                        // through an as-cast to CreatureObject.
                        LogicObjectBase obj = LogicObjectManager.Instance.FindObjectFromClientGUID(mStoryModelMoveDataList[i].mModelGameID);
                        if (null != obj)
                        {
                            obj.Visible = true;
                            // The entry's own GUID goes in as the callback value, which is how
                            // MovementActionEndCallBack finds the entry again.
                            Action.ActionInterface.Instance.MoveFromPath((obj as CreatureObject),
                                          mStoryModelMoveDataList[i].mPath.ToArray(),
                                          mStoryModelMoveDataList[i].mPath.Count,
                                          mStoryModelMoveDataList[i].mIsRun,
                                          0,
                                          false,
                                          m_MovementActionEndCallBack,
                                          mStoryModelMoveDataList[i].mModelGameID);

                            // The sound is sent only when the model was found, with the payload
                            // "id|delay".
                            if (mStoryModelMoveDataList[i].mSoundID != 0)
                            {
                                LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StorySound,
                                    mStoryModelMoveDataList[i].mSoundID + "|" +
                                    mStoryModelMoveDataList[i].mDelay);
                            }
                        }
                        // The entry is flagged even if the model was not found, so a missing model
                        // is not retried.
                        mStoryModelMoveDataList[i].mIsHaveExecute = true;
                    }
                }
            }
            else//如果所有移动地图消息list里面都已经执行过了 
            {
                // This is reached only on a call after every entry has fired, so completion comes
                // one call after the last move starts.
                mIsHaveExecute = true; 
            }
        }

        /// <summary>
        /// Runs when a move ends; isSucc is not checked, so the angle is applied either way.
        /// </summary>
        private void MovementActionEndCallBack(bool isSucc, CreatureObject co, object value)
        {
            if (null == co || null == value)
            {
                return;
            }

            // Unboxes the GUID that Execute passed as the callback value; the cast needs a boxed
            // ulong.
            ulong mModelGameID = (ulong) value;

            // Find returns the first match, so when two entries share a GUID the first entry's
            // angle is used.
            StoryModelMoveData mMoveData = mStoryModelMoveDataList.Find(x=>{return x.mModelGameID == mModelGameID;});
            if (null != mMoveData)
            {
                // Only the Y component is replaced, and X and Z keep the model's current rotation.
                // For example, (0, 30, 0) with mAspectY 90 becomes (0, 90, 0).
                Vector3 r = co.GetRotation();
                r.y = mMoveData.mAspectY;
                co.SetRotation(r);
            }
        }

        public override void Write(StreamWriter writer)
        {
            if (null == writer)
            {
                return;
            }
            base.Write(writer);

            // A null list is written as count 0.
            int mStoryModelMoveDataCount = (null != mStoryModelMoveDataList) ? mStoryModelMoveDataList.Count : 0;

            string str = string.Format("Count_{0}",mStoryModelMoveDataCount);
            writer.WriteLine(str);

            for (int i = 0; i < mStoryModelMoveDataCount; i++)
            {
                // The field line holds name_value pairs joined by '|', for example
                // "mStartTime_1.5|mModelGameID_7|...|mIsRun_True|...".
                str = string.Format("mStartTime_{0}|mModelGameID_{1}|mModelTableID_{2}|mIsRun_{3}|mAspectY_{4}|mSoundID_{5}|mDelay_{6}",
                                    mStoryModelMoveDataList[i].mStartTime, mStoryModelMoveDataList[i].mModelGameID,
                                    mStoryModelMoveDataList[i].mModelTableID, mStoryModelMoveDataList[i].mIsRun,
                                    mStoryModelMoveDataList[i].mAspectY, mStoryModelMoveDataList[i].mSoundID,
                                    mStoryModelMoveDataList[i].mDelay);

                writer.WriteLine(str);

                // Each entry's path follows its field line as "subCount_<n>", then n lines of
                // x_y_z.
                int mPathCount = (null != mStoryModelMoveDataList[i].mPath) ? mStoryModelMoveDataList[i].mPath.Count : 0;
                str = string.Format("subCount_{0}", mPathCount);
                writer.WriteLine(str);

                for (int j = 0; j < mPathCount; j++)
                {
                    str = string.Format("{0}_{1}_{2}", mStoryModelMoveDataList[i].mPath[j].x, mStoryModelMoveDataList[i].mPath[j].y, mStoryModelMoveDataList[i].mPath[j].z);
                    writer.WriteLine(str);
                }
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
            string[] subArr = str.Split('_');
            // If the first line is not a Count line, nothing more is read and the list is left as
            // it was.
            if (subArr[0].Equals("Count"))
            {
                int count = System.Convert.ToInt32(subArr[1]);
                for (int i = 0; i < count; i++)
                {
                    StoryModelMoveData mStoryModelMoveData = new StoryModelMoveData();
                    str = reader.ReadLine();
                    string[] sArr = str.Split('|');
                    for (int j = 0; j < sArr.Length; j++)
                    {
                        // Each piece splits at '_' into key and value; unknown keys are skipped.
                        string[] sArrSub = sArr[j].Split('_');
                        if (sArrSub[0].Equals("mStartTime"))
                        {
                            mStoryModelMoveData.mStartTime = System.Convert.ToSingle(sArrSub[1]);
                        }
                        else if (sArrSub[0].Equals("mModelGameID"))
                        {
                            mStoryModelMoveData.mModelGameID = System.Convert.ToUInt64(sArrSub[1]);
                        }
                        else if (sArrSub[0].Equals("mModelTableID"))
                        {
                            mStoryModelMoveData.mModelTableID = System.Convert.ToInt32(sArrSub[1]);
                        }
                        else if (sArrSub[0].Equals("mIsRun"))
                        {
                            // Accepts the True or False text that Write produces for a bool.
                            mStoryModelMoveData.mIsRun = System.Convert.ToBoolean(sArrSub[1]);
                        }
                        else if (sArrSub[0].Equals("mAspectY"))
                        {
                            mStoryModelMoveData.mAspectY = System.Convert.ToSingle(sArrSub[1]);
                        }
                        else if (sArrSub[0].Equals("mSoundID"))
                        {
                            mStoryModelMoveData.mSoundID = System.Convert.ToInt32(sArrSub[1]);
                        }
                        else if (sArrSub[0].Equals("mDelay"))
                        {
                            mStoryModelMoveData.mDelay = System.Convert.ToSingle(sArrSub[1]);
                        }
                    }
                    
                    str = reader.ReadLine();
                    sArr = str.Split('_');
                    if (sArr[0].Equals("subCount"))
                    {
                        int stubCount = System.Convert.ToInt32(sArr[1]);
                        // The default empty path is replaced only when points follow, and the new
                        // list is filled from the next stubCount lines.
                        if (stubCount > 0)
                        {
                            mStoryModelMoveData.mPath = new List<Vector3>();
                        }
                        for (int j = 0; j < stubCount; j++)
                        {
                            str = reader.ReadLine();
                            string[] subData = str.Split('_');
                            Vector3 tmpV3 = new Vector3(System.Convert.ToSingle(subData[0]), System.Convert.ToSingle(subData[1]), System.Convert.ToSingle(subData[2]));
                            mStoryModelMoveData.mPath.Add(tmpV3);
                        }
                    }
                    // Entries are appended to the list the object already holds rather than
                    // replacing it.
                    mStoryModelMoveDataList.Add(mStoryModelMoveData);
                }
            }
        }
    }
}
