/*
 * Attaches a named effect to a story model at a given node and offset, and can also queue a sound,
 * as one step of a story script. Execute does its work in a single call. It looks up the model by
 * client GUID, plays the effect, binds it to the model and sends a StorySound message. Write and
 * Read store the fields on two lines after the base data. The first line holds name#value pairs
 * joined by '|'. The second holds the two offset vectors with those separators swapped, so Read
 * must meet the lines in that order.
 */
using System.IO;
using Effect;
using Logic.Mono;
using UnityEngine;

namespace StoryEditor
{
    public class Script_ModelEffectData : Script_BaseData
    {
        //角色GUID 
        public ulong mModelGameID = 0;

        //特效名称 
        public string mEffectName = string.Empty;

        //特效时间 
        public float mDuration = 0;

        //挂接节点 
        public string mFatherName = string.Empty;

        //挂接子点 
        public string mSubName = string.Empty;

        /// <summary>
        /// Sound table ID; 0 means no sound message is sent.
        /// </summary>
        public int mSoundID = 0;

        //延迟播放音效时间
        public float mDelay = 0;

        //挂接偏移坐标 
        public Vector3 mPointPos = Vector3.zero;

        //挂接偏移角度 
        public Vector3 mPointRota = Vector3.zero;

        public override void Execute(float time)
        {
            base.Execute(time);
            // The step is flagged done before the lookup, so a missing model still ends it and
            // nothing is retried.
            mIsHaveExecute = true;
            LogicObjectBase obj = LogicObjectManager.Instance.FindObjectFromClientGUID(mModelGameID);
            if (null != obj)
            {
                // The effect starts at the origin with zero angles, and the node names and offsets
                // passed to BindEffectTo below are the only placement given. A null result skips
                // the bind but not the sound.
                EffectObject go = EffectController.Instance.PlayEffect2(mEffectName, Vector3.zero, Vector3.zero, mDuration, null, null);
                if (null != go)
                {
                    // A direct cast is used, so the found object must be a ModelObject or the cast
                    // throws.
                    MonoInterface.BindEffectTo(go, (ModelObject) obj, mFatherName, mSubName, mPointPos, mPointRota);
                }
                if (mSoundID != 0)
                {
                    // The payload is the sound ID and delay joined by '|'; for example, ID 12 with
                    // delay 0.5 gives "12|0.5".
                    LogicalMessageNotify.Instance.Notify(ELogicalMessageType.StorySound, mSoundID + "|" + mDelay);
                }
            }
        }

        public override void Write(StreamWriter writer)
        {
            if (null == writer)
            {
                return;
            }
            base.Write(writer);
            string str = string.Empty;
            // Line one writes each field as name#value, with pairs joined by '|', for example
            // "mEffectName#fx|mDuration#2|...".
            str = string.Format("mEffectName#{0}|mDuration#{1}|mModelGameID#{2}|mFatherName#{3}|mSubName#{4}|mSoundID#{5}|mDelay#{6}",
                                mEffectName, mDuration, mModelGameID, mFatherName, mSubName,mSoundID,mDelay);
            writer.WriteLine(str);

            // Line two swaps the separators: '|' sits between a name and its value, '#' between
            // the two vectors, and '_' between components.
            str = string.Format("mPointPos|{0}_{1}_{2}#mPointRota|{3}_{4}_{5}",
                                mPointPos.x, mPointPos.y, mPointPos.z,
                                mPointRota.x, mPointRota.y, mPointRota.z);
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
            // Each '|' piece is split at '#' into key and value. Unknown keys are skipped, so the
            // order of fields on the line does not matter.
            string[] sArr = str.Split('|');
            for (int i = 0, imax = sArr.Length; i < imax; ++i)
            {
                string[] sArrSub = sArr[i].Split('#');

                if (sArrSub[0].Equals("mEffectName"))
                {
                    mEffectName = sArrSub[1];
                }
                else if (sArrSub[0].Equals("mDuration"))
                {
                    mDuration = System.Convert.ToSingle(sArrSub[1]);
                }
                else if (sArrSub[0].Equals("mModelGameID"))
                {
                    mModelGameID = System.Convert.ToUInt64(sArrSub[1]);
                }
                else if (sArrSub[0].Equals("mFatherName"))
                {
                    // A piece with no '#' leaves the node name unchanged.
                    if(sArrSub.Length>1)
                    mFatherName = sArrSub[1];
                }
                else if (sArrSub[0].Equals("mSubName"))
                {
                    if(sArrSub.Length>1)
                    mSubName = sArrSub[1];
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
            // The second line is split the opposite way, first at '#' and then at '|', matching
            // Write.
            sArr = str.Split('#');
            for (int i = 0, imax = sArr.Length; i < imax; ++i)
            {
                string[] sArrSub = sArr[i].Split('|');
                for (int j = 0, jmax = sArrSub.Length; j < jmax; j++)
                {

                    if (sArrSub[0].Equals("mPointPos"))
                    {
                        // Components come as x_y_z, so "0_1.5_0" becomes (0, 1.5, 0).
                        string[] posArr = sArrSub[1].Split('_');
                        mPointPos = new Vector3(System.Convert.ToSingle(posArr[0]),
                                                System.Convert.ToSingle(posArr[1]),
                                                System.Convert.ToSingle(posArr[2]));
                    }
                    else if (sArrSub[0].Equals("mPointRota"))
                    {
                        string[] posArr = sArrSub[1].Split('_');
                        mPointRota = new Vector3(System.Convert.ToSingle(posArr[0]),
                                                 System.Convert.ToSingle(posArr[1]),
                                                 System.Convert.ToSingle(posArr[2]));
                    }
                }
            }
        }
    }
}
