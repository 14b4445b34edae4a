/*
 * Story step that, on its first tick, pauses the third-person camera when mIsLockAngle is set and
 * resumes it otherwise. It adds one line holding that flag to the base class's saved form.
 */
using System;
using System.IO;
using UnityEngine;
using StoryEditor;

namespace StoryEditor
{
    /// <summary>
    /// 摄像机锁镜头脚本
    /// </summary>
    public class Script_CameraLockAngleData : Script_BaseData
    {
        public bool mIsLockAngle = false;

        #region public function

        public Script_CameraLockAngleData()
        {
            
        }

        public override void Execute(float time)
        {
            base.Execute(time);
            // Set after base.Execute so this call runs fully, and the next tick ends the step; the
            // camera is left alone when no ThirdPersonCamera instance exists.
            mIsHaveExecute = true;
            if (ThirdPersonCamera.Instance != null)
            {
                if (mIsLockAngle)
                {
                    ThirdPersonCamera.Instance.Pause();
                }
                else
                {
                    ThirdPersonCamera.Instance.Resume();
                }
            } 
            
        }

        public override void Write(StreamWriter writer)
        {
            if (writer == null)
            {
                return;
            }

            base.Write(writer);

            // Writes e.g. mIsLockAngle_True, which Convert.ToBoolean reads back.
            string str = string.Format("mIsLockAngle_{0}", mIsLockAngle); 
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

            string[] strArray = str.Split('_');
            if (strArray[0].Equals("mIsLockAngle"))
            {
                this.mIsLockAngle = Convert.ToBoolean(strArray[1]);
            }

        }

        #endregion
    }

}
