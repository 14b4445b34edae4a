/*
 * Parses an animation command's clip name, wrap mode and optional fade time from text parameters.
 */
using System;

namespace SkillCmd
{
    public class SkillCmdDataAnimation : SkillCmdDataBase
    {
        public string sAnimName;
		public UnityEngine.WrapMode WrapMode = UnityEngine.WrapMode.Loop;
		public float fadeTime = 0.0f;

        public static SkillCmdDataAnimation GetData(string[] param)
        {
            SkillCmdDataAnimation data = new SkillCmdDataAnimation();
            data.textParams = param;
            data.fExcuteTime = Convert.ToSingle(param[0]);
            data.sAnimName = param[1];
			// Only the integer 1 selects Once, and any other integer selects Loop. An empty
			// param[3] leaves fadeTime at 0.
			if(Convert.ToInt32(param[2]) == 1)
				data.WrapMode = UnityEngine.WrapMode.Once;
			else
				data.WrapMode = UnityEngine.WrapMode.Loop;
			if(param[3] != "")
				data.fadeTime = Convert.ToSingle(param[3]);
            return data;
        }
    }
}
