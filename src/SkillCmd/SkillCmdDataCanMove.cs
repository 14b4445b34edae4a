/*
 * Parses a move command's execution time from param[0] and movement speed from param[1]. Both must
 * be present and numeric.
 */
using System;

namespace SkillCmd
{
    public class SkillCmdDataCanMove : SkillCmdDataBase
    {
        public float fSpeed = 0;

        public static SkillCmdDataCanMove GetData(string[] param)
        {
            SkillCmdDataCanMove data = new SkillCmdDataCanMove();
            data.textParams = param;
            data.fExcuteTime = Convert.ToSingle(param[0]);
            data.fSpeed = Convert.ToSingle(param[1]);
			return data;
		}
	}
}
