/*
 * Returns the main camera to the third-person view's starting placement. When mDuration is
 * nonzero, Execute runs a path from the camera's current position to the position computed from
 * the initial lerp data. When mDuration is zero, the reset happens at once. In both cases
 * PathRunCompleted then resumes the third-person camera and applies the matching starting
 * rotation. The step's delay and duration are saved as one extra line after the base line.
 */
using System;
using System.IO;
using UnityEngine;
using Logic.Others.Path;
using System.Collections.Generic;

using StoryEditor;

namespace StoryEditor
{
    /// <summary>
    /// 摄像机重置脚本
    /// </summary>
    public class Script_CameraResetData : Script_BaseData
    {
        /// <summary>
        /// Seconds the path waits before moving; it is passed straight to PathPlayer.Start.
        /// </summary>
        public float mDelay;
        /// <summary>
        /// Zero selects the immediate reset with no path, so mDelay has no effect then.
        /// </summary>
        public float mDuration;
        private PathPlayer.PathRunCompleted m_PathRunCompleted = null;

        public Script_CameraResetData()
        {
            // The delegate is built once here, so every SetCompleted call passes the same
            // instance.
            m_PathRunCompleted = new PathPlayer.PathRunCompleted(PathRunCompleted);
        }

        public override void Execute(float time)
        {
            base.Execute(time);
            // The flag is set right after base.Execute, so the next timer tick calls End and this
            // step runs once per Start, even while the path is still moving; the step is also
            // marked done when Camera.main is null.
            mIsHaveExecute = true;
            if (Camera.main != null)
            {
                // A path is used only when the duration is nonzero; otherwise the
                // reset is applied at once.
                if (mDuration != 0f)
                {
                    PathPlayer path = PathManager.Instance.RegisterPath(Camera.main.gameObject);

                    if (path != null)
                    {
                        List<Vector3> vePathList = new List<Vector3>();
                        vePathList.Add(Camera.main.transform.position);
                        // Without a third-person camera the path has only its starting point.
                        if (ThirdPersonCamera.Instance != null)
                        {
                            vePathList.Add(ThirdPersonCamera.Instance.GetPositionForData(ThirdPersonCameraLerp.Instance.GetInitData()));
                        }

                        // These loop, ease and look settings are fixed here rather than read from
                        // saved data.
                        path.LoopType = PathLoopType.Once;
                        path.EaseType = EEaseType.easeOutQuad;
                        path.LookType = PathLookType.Fixed;
                        path.Start(true, vePathList, null, mDelay, mDuration);
                        path.SetCompleted(m_PathRunCompleted, null);
                    }
                }
                else
                {
                    PathRunCompleted(null);
                }
            }
        }

        /// <summary>
        /// Restores the third-person camera and its initial rotation; it also runs immediately in
        /// the no-path case.
        /// </summary>
        private void PathRunCompleted(object attachParam)
        {
            if (ThirdPersonCamera.Instance != null)
            {
                ThirdPersonCamera.Instance.Resume();
                Vector3 vecAngle = ThirdPersonCamera.Instance.GetEulerForData(ThirdPersonCameraLerp.Instance.GetInitData());
                Camera.main.gameObject.transform.eulerAngles = vecAngle;
            }
        }

        public override void Write(StreamWriter writer)
        {
            if (writer == null)
            {
                return;
            }

            base.Write(writer);

            // Example: a 0.5 second delay and a 2 second duration are written as
            // mDelay_0.5|mDuration_2 on the line after the base fields.
            string str = string.Format("mDelay_{0}|mDuration_{1}",
               mDelay, mDuration);
            writer.WriteLine(str);
        }

        public override void Read(StreamReader reader)
        {
            if (reader == null)
            {
                return;
            }

            base.Read(reader);

            string str = reader.ReadLine();

            // Keys are matched by name, so their order in the line does not matter, and a missing
            // key leaves that field unchanged.
            string[] strArray = str.Split('|');
            for (int i = 0, len = strArray.Length; i < len; i++)
            {
                string[] strArray2 = strArray[i].Split('_');
                if (strArray2[0].Equals("mDelay"))
                {
                    this.mDelay = Convert.ToSingle(strArray2[1]);
                }
                else if (strArray2[0].Equals("mDuration"))
                {
                    this.mDuration = Convert.ToSingle(strArray2[1]);
                }
            }
        }
    }

}
