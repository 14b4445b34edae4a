/*
 * Parses a camera shake command's execution time and three offsets.
 */
using System;

namespace SkillCmd
{
    public class SkillCmdDataCameraShake : SkillCmdDataBase
    {
        public float OffsetX = 0.0f;
        public float OffsetY = 0.0f;
        public float OffsetZ = 0.0f;

        public static SkillCmdDataCameraShake GetData(string[] param)
        {
            SkillCmdDataCameraShake data = new SkillCmdDataCameraShake();
            data.textParams = param;
            data.fExcuteTime = Convert.ToSingle(param[0]);
            data.OffsetX = Convert.ToSingle(param[1]);
            data.OffsetY = Convert.ToSingle(param[2]);
            // Only the Z offset is optional: null or empty text gives 0, whereas X and Y must
            // parse as numbers.
            data.OffsetZ = (string.IsNullOrEmpty(param[3])) ? 0 : Convert.ToSingle(param[3]);
            return data;
        }
    }
}
