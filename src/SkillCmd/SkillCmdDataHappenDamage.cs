using System;

namespace Skill
{
    /// <summary>
    /// Data of a HappenDamage line: [0] time; the remaining fields are kept as text.
    /// </summary>
    public class SkillCmdDataHappenDamage : SkillCmd.SkillCmdDataBase
    {
        public static SkillCmdDataHappenDamage GetData(string[] param)
        {
            SkillCmdDataHappenDamage data = new SkillCmdDataHappenDamage();
            data.textParams = param;
            data.fExcuteTime = Convert.ToSingle(param[0]);
            return data;
        }
    }
}
