/*
 * Parses an approach command's execution time from param[0] and approach speed from param[1]. Both
 * must be present and numeric.
 */
using System;

namespace SkillCmd
{
    public class SkillCmdDataCanApproach : SkillCmdDataBase
    {
        public float fApproachSpeed;

        public static SkillCmdDataCanApproach GetData(string[] param)
        {
            SkillCmdDataCanApproach data = new SkillCmdDataCanApproach();
            data.textParams = param;
            data.fExcuteTime = Convert.ToSingle(param[0]);
            data.fApproachSpeed = Convert.ToSingle(param[1]);
			return data;
		}
	}
}
