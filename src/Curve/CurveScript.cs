/*
 * Converts between a tab-separated text format and a dictionary of Unity AnimationCurves keyed by
 * integer ID, and keeps one such dictionary for skill animation speed curves. Each curve is a
 * block whose first line holds the ID, post-wrap mode and pre-wrap mode. One line per keyframe
 * follows, giving time, value, in-tangent, out-tangent and tangent mode, and a "###" line ends the
 * block, all with CRLF breaks. GetScriptText writes this format and LoadScriptData reads it back.
 * SkillAniSpeedCurveManage feeds its text through LoadScriptData and serves the curves by ID.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Curve
{
    public class CurveScript
    {
        private static CurveScript s_instance;
        public static CurveScript Instance
        {
            get
            {
                if (s_instance == null)
                {
                    s_instance = new CurveScript();
                }
                return s_instance;
            }
        }

        //加载曲线数据文件
        public void LoadScriptData(string infoText, ref Dictionary<int, AnimationCurve> scriptDataDic)
        {
            if (string.IsNullOrEmpty(infoText))
            {
                return;
            }

            // Splitting on the block terminator leaves an empty final entry when the text ends
            // with "###\r\n"; that entry's first line has no tab, so the length check below skips
            // it.
            string[] dataAry = Regex.Split(infoText, "###\r\n", RegexOptions.None);

            AnimationCurve ac;
            Keyframe keyFrame;
            Keyframe[] keyAry;

            int curveID;
            WrapMode pre, post;

            for (int i = 0; i < dataAry.Length; i++)
            {
                string[] dataLine = Regex.Split(dataAry[i], "\r\n", RegexOptions.None);
                string[] firstDataAry;

                firstDataAry = dataLine[0].Split('\t');
                if (firstDataAry.Length < 2)
                {
                    continue;
                }

                curveID = Convert.ToInt32(firstDataAry[0]);
                // Post comes before pre here, matching the order GetScriptText writes them.
                post = (WrapMode)Convert.ToInt32(firstDataAry[1]);
                pre = (WrapMode)Convert.ToInt32(firstDataAry[2]);
                // Sized for every line after the header, including the empty one left by the
                // block's trailing CRLF. For example, "5\t2\t1\r\n0\t0\t0\t0\t0\r\n" splits into
                // three lines, so two slots are allocated, one keyframe is filled and the resize
                // below trims the array to one.
                keyAry = new Keyframe[dataLine.Length - 1];
                int keyCount = 0;
                for (int j = 0; j < dataLine.Length - 1; j++)
                {
                    if (dataLine[j + 1] == string.Empty || dataLine[j + 1] == "")
                    {
                        continue;
                    }
                    string[] keyDataConfig = dataLine[j + 1].Split('\t');

                    float time = Convert.ToSingle(keyDataConfig[0], CultureInfo.InvariantCulture);
                    float value = Convert.ToSingle(keyDataConfig[1], CultureInfo.InvariantCulture);
                    float inTan = Convert.ToSingle(keyDataConfig[2], CultureInfo.InvariantCulture);
                    float outTan = Convert.ToSingle(keyDataConfig[3], CultureInfo.InvariantCulture);
                    int tanMode = Convert.ToInt32(keyDataConfig[4]);
                    keyFrame = new Keyframe(time, value, inTan, outTan);
                    keyFrame.tangentMode = tanMode;
                    keyAry[keyCount++] = keyFrame;
                }
                Array.Resize(ref keyAry, keyCount);

                ac = new AnimationCurve(keyAry);
                ac.preWrapMode = pre;
                ac.postWrapMode = post;

                // Indexer assignment replaces any curve already stored under the same ID instead
                // of throwing, so loading into a filled dictionary merges with it and later blocks
                // win.
                scriptDataDic[curveID] = ac;
            }
        }

        /// <summary>
        /// 导出曲线
        /// </summary>
        /// <param name="data">curve 数据</param>
        /// <returns>curve配置文件string</returns>
        public string GetScriptText(Dictionary<int, AnimationCurve> data)
        {
            string result = string.Empty;
            if (null != data)
            {
                foreach (KeyValuePair<int, AnimationCurve> pair in data)
                {
                    // Builds the header line for one curve; the order of blocks in the output
                    // follows the dictionary's enumeration order.
                    result += pair.Key.ToString() + "\t" + ((int)pair.Value.postWrapMode).ToString() + "\t" + ((int)pair.Value.preWrapMode).ToString() + "\r\n";
                    Keyframe[] keys = pair.Value.keys;
                    for (int i = 0; i < keys.Length; i++)
                    {
                        Keyframe keyFrame = keys[i];
                        // Floats are written here and parsed in LoadScriptData with the invariant
                        // culture's number format.
                        result = result + ((keyFrame.time.ToString(CultureInfo.InvariantCulture) + "\t") + (keyFrame.value.ToString(CultureInfo.InvariantCulture) + "\t") + (keyFrame.inTangent.ToString(CultureInfo.InvariantCulture) + "\t") + keyFrame.outTangent.ToString(CultureInfo.InvariantCulture) + "\t" + keyFrame.tangentMode) + "\r\n";
                    }
                    result = result + "###" + "\r\n";
                }
            }

            return result;
        }
    }

    public class SkillAniSpeedCurveManage
    {
        private static SkillAniSpeedCurveManage s_Instance;
        public static SkillAniSpeedCurveManage Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new SkillAniSpeedCurveManage();
                }
                return s_Instance;
            }
        }

        //技能动画播放速度管理器
        private SkillAniSpeedCurveManage()
        {
            m_curveDic = new Dictionary<int, AnimationCurve>();
        }

        private Dictionary<int, AnimationCurve> m_curveDic;
        public void Init(string text)
        {
            ParserData(text);
        }

        public void ParserData(string text)
        {            
            // Each call merges into the same dictionary without clearing it, so curves from
            // earlier text stay unless a later block reuses their ID.
            CurveScript.Instance.LoadScriptData(text, ref m_curveDic);
        }

        public AnimationCurve GetACByID(int ID)
        {
            AnimationCurve ac = null;
            // Returns null when no curve was loaded for the ID.
            m_curveDic.TryGetValue(ID, out ac);

            return ac;
        }
    }
}
