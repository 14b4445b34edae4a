/*
 * Story step that moves the main camera along a recorded path. Execute pauses the third-person
 * camera, registers a PathPlayer for the camera object, sets its loop, ease and look mode, starts
 * it, and ends the step's timer straight away, so Execute runs once per Start. The step counts as
 * done only when the path's completion callback sets mIsHaveExecute. Started paths are kept in
 * m_List for ClearAll. The saved form is the base line, a settings line, a rotation line, a count
 * line and one line per path point.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using Logic.Others.Path;
using StoryEditor;
using Logic;

namespace StoryEditor
{
    /// <summary>
    /// 摄像机移动脚本
    /// </summary>
    public class Script_CameraControlData : Script_BaseData
    {
        #region variable field
        /// <summary>
        /// 视角朝向
        /// </summary>
        public Logic.Others.Path.PathLookType mLookType;
        /// <summary>
        /// 缓慢度
        /// </summary>
        public EEaseType mEaseType = EEaseType.easeOutQuad;
        /// <summary>
        /// 循环类型
        /// </summary>
        public PathLoopType mLoopType;

        /// <summary>
        /// Applied only when the look type is Fixed.
        /// </summary>
        public Vector3 mRotation = Vector3.zero;

        /// <summary>
        /// Defaults to two origin points; Read replaces the list when a Count line is present.
        /// </summary>
        public List<Vector3> mPathList = new List<Vector3>() { new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f) };

        /// <summary>
        /// 看向目标（单位唯一ID）
        /// </summary>
        public ulong mModelGameID = 0;

        /// <summary>
        /// 当延迟的时候对象是否可见
        /// </summary>
        public bool mFlash = false;

        /// <summary>
        /// Both are passed to PathPlayer.Start; a zero mDuration also makes the completion callback
        /// snap the camera to the path's start.
        /// </summary>
        public float mDelay = 0.0f;
        public float mDuration = 0.0f;
        /// <summary>
        /// Built once in the constructor so every started path gets the same delegate instance.
        /// </summary>
        private PathPlayer.PathRunCompleted m_PathRunCompleted = null;
        /// <summary>
        /// Null until Start runs, which is why ClearAll checks it.
        /// </summary>
        private List<PathPlayer> m_List = null;

        #endregion

        #region public function

        public Script_CameraControlData()
        {
            m_PathRunCompleted = new PathPlayer.PathRunCompleted(PathRunCompleted);
        }

        

        public override void Start()
        {
            base.Start();
            m_List = new List<PathPlayer>();
        }

        public override void Execute(float time)
        {
            base.Execute(time);
            if (Camera.main != null)
            {
                if(ThirdPersonCamera.Instance != null)
                {
                    ThirdPersonCamera.Instance.Pause();
                }
                
                PathPlayer path = PathManager.Instance.RegisterPath(Camera.main.gameObject);
                if (path != null)
                {
                    path.LoopType = mLoopType;
                    path.EaseType = mEaseType;
                    path.LookType = mLookType;
                    if (path.LookType == PathLookType.LookAt)
                    {
                        // Finds the target by mModelGameID, makes it visible and aims at its
                        // render object; if no object is found, no look target is set here.
                        LogicObjectBase ob = LogicObjectManager.Instance.FindObjectFromClientGUID(mModelGameID);
                        if (ob != null)
                        {
                            ob.Visible = true;
                            path.LookTarget = ((Logic.Mono.ModelObject)ob).RenderGameObject;
                        }
                    }
                    else if (path.LookType == PathLookType.Fixed)
                    {
                        // In Fixed mode the saved rotation is applied once, before the path
                        // starts.
                        Camera.main.transform.localEulerAngles = mRotation;
                    }
                    path.Start(true, mPathList, null, mDelay, mDuration);
                    path.SetCompleted(m_PathRunCompleted, null);

                    m_List.Add(path);
                }
            }

            // Removes the timer right after this one call, so later ticks never reach Execute;
            // completion is reported through PathRunCompleted instead.
            End();
        }

        private void PathRunCompleted(object attachParam)
        {
            // With zero duration the camera is placed at the first point facing the second: points
            // (0,0,0) and (0,0,5) give a position at the origin and a forward along +Z.
            if (Camera.main != null && mDuration == 0f)
            {
                if (mPathList != null && mPathList.Count > 1)
                {
                    Camera.main.transform.position = mPathList[0];
                    Camera.main.transform.forward = mPathList[1] - mPathList[0];
                }
            }
            // Set whatever the duration, marking the step done once the path finishes.
            mIsHaveExecute = true;
        }

        public void ClearAll()
        {
            if (m_List != null)
            {
                // Removes each path this step started from PathManager, then empties the list.
                for (int i = 0, count = m_List.Count; i < count; i++)
                {
                    PathManager.Instance.RemovePath(m_List[i]);
                }
                m_List.Clear();
            }
        }


        public override void Write(StreamWriter writer)
        {
            if (writer == null)
            {
                return;
            }

            base.Write(writer);

            string str = string.Format("mLookType_{0}|mEaseType_{1}|mLoopType_{2}|mDelay_{3}|mDuration_{4}|mFlash_{5}|mModelGameID_{6}",
                mLookType, mEaseType, mLoopType, mDelay, mDuration, mFlash, mModelGameID);
            writer.WriteLine(str);

            // This line separates key from value with '|' and the three components with '_', e.g.
            // mRotation|0_90_0.
            str = string.Format("mRotation|{0}_{1}_{2}", mRotation.x, mRotation.y, mRotation.z);
            writer.WriteLine(str);

            int len = mPathList != null ? mPathList.Count : 0;
            // The count comes first so Read knows how many coordinate lines follow; two points
            // give Count_2, then two x_y_z lines.
            str = string.Format("Count_{0}", len);
            writer.WriteLine(str);
            for(int i = 0; i < len; i++)
            {
                str = string.Format("{0}_{1}_{2}", mPathList[i].x, mPathList[i].y, mPathList[i].z);
                writer.WriteLine(str);
            }
        }

        public override void Read(StreamReader reader)
        {
            if (reader == null)
            {
                return;
            }

            base.Read(reader);

            string str = reader.ReadLine();

            string[] strArray = str.Split('|');
            for (int i = 0, len = strArray.Length; i < len; i++)
            {
                // Splits on every '_', so each value is taken from the second piece.
                string[] strArray2 = strArray[i].Split('_');
                if (strArray2[0].Equals("mLookType"))
                {
                    this.mLookType = (PathLookType)Enum.Parse(typeof(PathLookType), strArray2[1]);
                }
                else if (strArray2[0].Equals("mEaseType"))
                {
                    this.mEaseType = (EEaseType)Enum.Parse(typeof(EEaseType), strArray2[1]);
                }
                else if (strArray2[0].Equals("mLoopType"))
                {
                    this.mLoopType = (PathLoopType)Enum.Parse(typeof(PathLoopType), strArray2[1]);
                }
                else if (strArray2[0].Equals("mDelay"))
                {
                    this.mDelay = Convert.ToSingle(strArray2[1]);
                }
                else if (strArray2[0].Equals("mDuration"))
                {
                    this.mDuration = Convert.ToSingle(strArray2[1]);
                }
                else if (strArray2[0].Equals("mFlash"))
                {
                    this.mFlash = Convert.ToBoolean(strArray2[1]);
                }
                else if (strArray2[0].Equals("mModelGameID"))
                {
                    this.mModelGameID = Convert.ToUInt64(strArray2[1]);
                }
            }

            str = reader.ReadLine();
            strArray = str.Split('|');
            if (strArray[0].Equals("mRotation"))
            {
                string[] strArray2 = strArray[1].Split('_');
                mRotation = new Vector3(Convert.ToSingle(strArray2[0]), Convert.ToSingle(strArray2[1]), Convert.ToSingle(strArray2[2]));
            }

            str = reader.ReadLine();
            strArray = str.Split('_');

            // Without a Count line the current points are kept, and that line is still consumed.
            if(strArray[0].Equals("Count"))
            {
                mPathList.Clear();

                int len = Convert.ToInt32(strArray[1]);
                string[] strArray2 = null;
                for (int i = 0; i < len; i++)
                {
                    str = reader.ReadLine();
                    strArray2 = str.Split('_');

                    Vector3 ve = new Vector3(Convert.ToSingle(strArray2[0]), Convert.ToSingle(strArray2[1]), Convert.ToSingle(strArray2[2]));
                    mPathList.Add(ve);
                }
            }
        }

        #endregion
    }

}
