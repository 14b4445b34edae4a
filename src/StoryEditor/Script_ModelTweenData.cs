/*
 * Slides a story model, or an effect registered with the story, along a curve over a fixed total
 * time. Start turns the saved points into an array, passes it through PathControlPointGenerator
 * and forgets any cached target, so it must run before Execute. Execute finds the target once and
 * makes it visible. While time is below mAllTime, it places the target with PathUtils.Interp at
 * the fraction time / mAllTime. The step ends when time reaches mAllTime or when no target is
 * found. Write and Read store a field line, a count line and one x_y_z line per point.
 */
using System.Collections.Generic;
using System.IO;
using Logic.Others.Path;
using UnityEngine;

namespace StoryEditor
{
    public class Script_ModelTweenData : Script_BaseData
    {
        //角色GUID 
        public ulong mModelGameID = 0;

        //添加传入特效的名称 
        public string mStoryName = string.Empty;

        //添加传入特效的类型 
        public EStoryModelType mEStoryModelType = EStoryModelType.Model;

        //添加总时间 
        public float mAllTime = 0;

        //时间路径列表 
        public List<Vector3> mPath = new List<Vector3>();

        //模型对象
        private object m_Obj = null;

        //模型对象移动时转换的数组路径
        private Vector3[] m_PathArr = null;

        public override void Start()
        {
            base.Start();
            // Clearing the cache makes a replay look the target up again.
            m_Obj = null;
            m_PathArr = mPath.ToArray();
            // Interp below reads this processed array, never mPath directly.
            m_PathArr = PathUtils.PathControlPointGenerator(m_PathArr);
        }

        public override void Execute(float time)
        {
            base.Execute(time);

            if (null == m_Obj)
            {
                if (mEStoryModelType == EStoryModelType.Model)
                {
                    // Model targets come from the logic object manager, found by GUID.
                    m_Obj = LogicObjectManager.Instance.FindObjectFromClientGUID(mModelGameID);
                    if (null != m_Obj)
                    {
                        (m_Obj as LogicObjectBase).Visible = true;
                    }
                }
                else if (mEStoryModelType == EStoryModelType.Effect)
                {
                    // Effect targets are found by story name and GUID, the same pair
                    // Script_PlayEffectData registers its effects under.
                    m_Obj = StoryObjectController.Instance.FindObjectByGUID(mStoryName, mModelGameID);
                    if (null != m_Obj)
                    {
                        (m_Obj as Effect.EffectObject).Visible = true;
                    }
                }
            }

            if (m_Obj != null)
            {
                // For example, time 1.5 with mAllTime 3 gives fraction 0.5 along the curve. With
                // mAllTime 0 or less, any non-negative time goes straight to done.
                if (time < mAllTime)
                {
                    if (mEStoryModelType == EStoryModelType.Model)
                    {
                        (m_Obj as LogicObjectBase).SetPosition(PathUtils.Interp(m_PathArr, time / mAllTime));
                    }
                    else if (mEStoryModelType == EStoryModelType.Effect)
                    {
                        (m_Obj as Effect.EffectObject).Position = PathUtils.Interp(m_PathArr, time / mAllTime);
                    }
                }
                else
                {
                    // No position is set on this call, so the target stays where the last call
                    // placed it.
                    mIsHaveExecute = true;
                }
            }
            else
            {
                // A target not found on the first call ends the step at once.
                mIsHaveExecute = true;
            }
        }

        public override void Write(StreamWriter writer)
        {
            if (null == writer)
            {
                return;
            }
            base.Write(writer);

            // Fields use name_value; on read each field is split at its first '_' only, so a
            // story name may contain '_'.
            string str = string.Format("mModelGameID_{0}|mEStoryModelType_{1}|mStoryName_{2}|mAllTime_{3}", mModelGameID,mEStoryModelType,mStoryName,mAllTime);
            writer.WriteLine(str);

            int count = mPath.Count;
            str = string.Format("Count_{0}",count);
            writer.WriteLine(str);
            for (int i = 0; i < count; i++)
            {
                str = string.Format("{0}_{1}_{2}", mPath[i].x, mPath[i].y, mPath[i].z);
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
                string[] sArrSub = subArr[i].Split(new char[] { '_' }, 2);

                if (sArrSub[0].Equals("mModelGameID"))
                {
                        mModelGameID = System.Convert.ToUInt64(sArrSub[1]);
                }
                else if (sArrSub[0].Equals("mEStoryModelType"))
                {
                        mEStoryModelType = (EStoryModelType) System.Enum.Parse(typeof (EStoryModelType), sArrSub[1]);
                }
                else if (sArrSub[0].Equals("mStoryName"))
                {
                    mStoryName = sArrSub[1];
                }
                else if (sArrSub[0].Equals("mAllTime"))
                {
                    mAllTime = System.Convert.ToSingle(sArrSub[1]);
                }
            }

            str = reader.ReadLine();
            subArr = str.Split('_');
            int count = 0;
            if (subArr[0].Equals("Count"))
            {
                count = System.Convert.ToInt32(subArr[1]);
            }
            // The default list is replaced only when points follow; with count 0 the existing list
            // stays.
            if (count > 0)
            {
                mPath = new List<Vector3>();
            }
            for (int i = 0; i < count; i++)
            {
                str = reader.ReadLine();
                string[] s = str.Split('_');
                Vector3 tmpV3 = new Vector3(System.Convert.ToSingle(s[0]),
                                            System.Convert.ToSingle(s[1]), System.Convert.ToSingle(s[2]));
                mPath.Add(tmpV3);
            }
        }
    }
}
