/*
 * Parses an animation-speed command: execution time, duration, start speed, acceleration and an
 * optional curve ID.
 */
using System;

namespace SkillCmd
{
    public class SkillCmdDataAnimationSpeed : SkillCmdDataBase
    {
        public float fDuringTime;
        public float fSpeed;
        public float fAspeed;
        public int curveID;

        public static SkillCmdDataAnimationSpeed GetData(string[] param)
        {
            SkillCmdDataAnimationSpeed data = new SkillCmdDataAnimationSpeed();
            data.textParams = param;
            data.fExcuteTime = Convert.ToSingle(param[0]);
            data.fDuringTime = Convert.ToSingle(param[1]);
            data.fSpeed = Convert.ToSingle(param[2]);
            data.fAspeed = Convert.ToSingle(param[3]);
            // A null or empty fifth parameter gives curve ID 0. Any other text must parse as an
            // integer.
            data.curveID = (string.IsNullOrEmpty(param[4])) ? 0 : Convert.ToInt32(param[4]);
			return data;
		}
	}
}
