/*
 * Defines a camera shake made of timed offset keyframes plus a total time, and hands it to
 * CameraShakeController when the story step runs. StoryCameraShakerData holds one keyframe, and
 * Script_CameraShakerData keeps a list of them. Execute converts that list into four parallel
 * arrays. Write saves it after the base fields as a total-time line, a count line and one line per
 * keyframe, and Read expects that exact line order.
 */
using System;
using System.IO;
using UnityEngine;
using StoryEditor;
using System.Collections.Generic;

namespace StoryEditor
{
    /// <summary>
    /// 摄像机震屏相关脚本
    /// </summary>
    public class StoryCameraShakerData
    {
        /// <summary>
        /// Time of this keyframe, passed as startTimeList[i]; the three offsets below go into their
        /// arrays at the same index.
        /// </summary>
        public float mStartTime;
        public float mOffsetX;
        public float mOffsetY;
        public float mOffsetZ;
    }

    /// <summary>
    /// 摄像机震屏脚本
    /// </summary>
    public class Script_CameraShakerData : Script_BaseData
    {
        /// <summary>
        /// Whole shake length, stored on its own line before the count line.
        /// </summary>
        public float mTotalTime;
        public List<StoryCameraShakerData> mCameraShakerDataList = new List<StoryCameraShakerData>();

        #region public function

        public Script_CameraShakerData()
        {

        }

        public override void Execute(float time)
        {
            base.Execute(time);
            // The flag is set right after base.Execute, so the timer removes itself on the next
            // tick and the shake is sent once per Start.
            mIsHaveExecute = true;
            int count = mCameraShakerDataList.Count;
            // The entries are copied into parallel arrays of equal length, index i for each entry;
            // an empty list passes empty arrays.
            float[] startTimeList = new float[count];
            float[] offsetXList = new float[count];
            float[] offsetYList = new float[count];
            float[] offsetZList = new float[count];
            // Example: entries (0, 0.1, 0, 0) and (0.2, -0.1, 0, 0) give startTimeList [0, 0.2]
            // and offsetXList [0.1, -0.1], with the Y and Z arrays all zero.
            for (int i = 0; i < mCameraShakerDataList.Count; i++)
            {
                startTimeList[i] = mCameraShakerDataList[i].mStartTime;
                offsetXList[i] = mCameraShakerDataList[i].mOffsetX;
                offsetYList[i] = mCameraShakerDataList[i].mOffsetY;
                offsetZList[i] = mCameraShakerDataList[i].mOffsetZ;
            }
             
            CameraShakeController.Instance.SetData(startTimeList, offsetXList, offsetYList, offsetZList, mTotalTime);
        }

        public override void Write(StreamWriter writer)
        {
            if (writer == null)
            {
                return;
            }

            base.Write(writer);

            string str = string.Format("mTotalTime_{0}", mTotalTime);
            writer.WriteLine(str);

            // A null list is saved as Count_0 with no keyframe lines after it.
            int len = mCameraShakerDataList != null ? mCameraShakerDataList.Count : 0;
            str = string.Format("Count_{0}", len);
            writer.WriteLine(str);
            for (int i = 0; i < len; i++)
            {
                // Each keyframe goes on one line, for example
                // mStartTime_0.2|mOffsetX_-0.1|mOffsetY_0|mOffsetZ_0.
                str = string.Format("mStartTime_{0}|mOffsetX_{1}|mOffsetY_{2}|mOffsetZ_{3}",
                    mCameraShakerDataList[i].mStartTime,
                    mCameraShakerDataList[i].mOffsetX,
                    mCameraShakerDataList[i].mOffsetY,
                    mCameraShakerDataList[i].mOffsetZ);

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
            string[] strArray = str.Split('_');
            // If the line does not start with mTotalTime, the value is left as it was, but the
            // line is still consumed.
            if (strArray[0].Equals("mTotalTime"))
            {
                this.mTotalTime = Convert.ToSingle(strArray[1]);
            }

            str = reader.ReadLine();
            strArray = str.Split('_');

            // Without a Count line no keyframe lines are read, so any that follow stay unread in
            // the stream.
            if (strArray[0].Equals("Count"))
            {
                int len = Convert.ToInt32(strArray[1]);
                // The existing list is replaced only when len is positive, so Count_0 leaves
                // earlier entries in place.
                if (len > 0)
                {
                    mCameraShakerDataList = new List<StoryCameraShakerData>();
                }
                for (int i = 0; i < len; i++)
                {
                    StoryCameraShakerData newData = new StoryCameraShakerData();
                    str = reader.ReadLine();

                    string[] strArray2 = str.Split('|');
                    // Keys are matched by name, so their order within the line does not matter,
                    // and a missing key leaves that value at zero.
                    for (int j = 0, len1 = strArray2.Length; j < len1; j++)
                    {
                        string[] array2 = strArray2[j].Split('_');
                        if (array2[0].Equals("mStartTime"))
                        {
                            newData.mStartTime = Convert.ToSingle(array2[1]);
                        }
                        else if (array2[0].Equals("mOffsetX"))
                        {
                            newData.mOffsetX = Convert.ToSingle(array2[1]);
                        }
                        else if (array2[0].Equals("mOffsetY"))
                        {
                            newData.mOffsetY = Convert.ToSingle(array2[1]);
                        }
                        else if (array2[0].Equals("mOffsetZ"))
                        {
                            newData.mOffsetZ = Convert.ToSingle(array2[1]);
                        }
                    }

                    mCameraShakerDataList.Add(newData);
                }
            }
        }

        #endregion
    }

}
