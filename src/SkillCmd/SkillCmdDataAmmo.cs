/*
 * Parses the ammo command's eleven text parameters, by position, into typed fields.
 */
using System;

namespace SkillCmd
{
    public class SkillCmdDataAmmo : SkillCmdDataBase
    {
        public float fSpeed;
		public float fASpeed;
        public string sEffectName;
		public string sStartMountID;
		public string sHitEffectName;
		public string sHitMountID;
		public bool bFixedDirection;
		public bool bFollowTarget;
		public float fAngle;
		public float fDistance;
		
        /// <summary>
        /// Indices 0 to 10 must all exist. Index 4 is the start mount and index 5 the hit effect.
        /// Convert throws on malformed numbers, and booleans must read True or False in any letter
        /// case.
        /// </summary>
        public static SkillCmdDataAmmo GetData(string[] param)
        {
            SkillCmdDataAmmo data = new SkillCmdDataAmmo();
            data.textParams = param;
            data.fExcuteTime = Convert.ToSingle(param[0]);
            data.fSpeed = Convert.ToSingle(param[1]);
			data.fASpeed = Convert.ToSingle(param[2]);
			data.sEffectName = param[3];
			data.sStartMountID = param[4];
			data.sHitEffectName = param[5];
			data.sHitMountID = param[6];
			data.bFixedDirection = Convert.ToBoolean(param[7]);
			data.bFollowTarget = Convert.ToBoolean(param[8]);
			data.fAngle = Convert.ToSingle(param[9]);
			data.fDistance = Convert.ToSingle(param[10]);
            return data;
        }
    }
}
