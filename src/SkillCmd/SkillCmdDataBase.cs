/*
 * Holds the fields shared by every skill command and maps a command type to the parser that turns
 * its text parameters into a data object. Types with their own data class go to that class's
 * GetData. The rest, and any type not listed, get an object that carries only the raw strings and
 * the execution time from param[0].
 */
using Skill;

namespace SkillCmd
{
    public class SkillCmdDataBase
    {
        /// <summary>
        /// The raw strings are kept on every parsed object alongside the typed fields.
        /// </summary>
        public string[] textParams = null;  //参数
        /// <summary>
        /// Used as the wait before a command acts: SkillCmdBase.SetData adds the command's delay to
        /// it, and Run acts once that many seconds have passed since SetData.
        /// </summary>
        public float fExcuteTime = 0.0f;    //持续时间

        /// <summary>
        /// Fallback parser for commands with no extra fields. param needs at least one element, and
        /// a non-numeric param[0] makes Convert throw.
        /// </summary>
        private static SkillCmdDataBase GetData(string[] param)
        {
            SkillCmdDataAmmo data = new SkillCmdDataAmmo();
            data.textParams = param;
            data.fExcuteTime = System.Convert.ToSingle(param[0]);
            return data;
        }

        /// <summary>
        /// 获取命令数据对象
        /// </summary>
        /// <param name="codeType">命令类型</param>
        /// <param name="param">命令参数</param>
        /// <returns>命令数据</returns>
        public static SkillCmdDataBase GetCmdDataBase(ESkillExecuteFuncType codeType, string[] param)
        {
            // These types use the fallback and behave the same as the default case: DisableCancel,
            // EnableCancel, FaceToTarget, DontApproach, DontMove, Complete, DamageBeatBack,
            // DamageConverge, DamageFly and PlayS2CEffect.
            switch (codeType)
            {
                case ESkillExecuteFuncType.DisableCancel:
                    return GetData(param);
                case ESkillExecuteFuncType.EnableCancel:
                    return GetData(param);
                case ESkillExecuteFuncType.FaceToTarget:
                    return GetData(param);
                case ESkillExecuteFuncType.PlaySound:
                    return SkillCmdDataSound.GetData(param);
                case ESkillExecuteFuncType.PlayAnimation:
                    return SkillCmdDataAnimation.GetData(param);
                case ESkillExecuteFuncType.AnimationSpeedChange:
                    return SkillCmdDataAnimationSpeed.GetData(param);
                case ESkillExecuteFuncType.PlayEffect:
                    return SkillCmdDataEffect.GetData(param);
                case ESkillExecuteFuncType.PlayFilter:
                    return SkillCmdDataFilter.GetData(param);
                case ESkillExecuteFuncType.CameraShake:
                    return SkillCmdDataCameraShake.GetData(param);
                case ESkillExecuteFuncType.PlayAmmo:
                    return SkillCmdDataAmmo.GetData(param);
                case ESkillExecuteFuncType.Rush:
                    return SkillCmdDataRush.GetData(param);
                case ESkillExecuteFuncType.CanApproach:
                    return SkillCmdDataCanApproach.GetData(param);
                case ESkillExecuteFuncType.DontApproach:
                    return GetData(param);
                case ESkillExecuteFuncType.CanMove:
                    return SkillCmdDataCanMove.GetData(param);
                case ESkillExecuteFuncType.DontMove:
                    return GetData(param);
                case ESkillExecuteFuncType.Complete:
                    return GetData(param);
                case ESkillExecuteFuncType.EnableJoin:
                    return SkillCmdDataEnableJoin.GetData(param);
                case ESkillExecuteFuncType.DisableJoin:
                    return SkillCmdDataDisableJoin.GetData(param);
                case ESkillExecuteFuncType.PreAnimation:
                    return SkillCmdDataPreAnimation.GetData(param);
                case ESkillExecuteFuncType.HappenDamage:
                    // HappenDamage's data class lives in the Skill namespace rather than SkillCmd.
                    return Skill.SkillCmdDataHappenDamage.GetData(param);
                case ESkillExecuteFuncType.DamageBeatBack:
                    return GetData(param);
                case ESkillExecuteFuncType.DamageConverge:
                    return GetData(param);
                case ESkillExecuteFuncType.DamageFly:
                    return GetData(param);
                case ESkillExecuteFuncType.PlayS2CEffect:
                    return GetData(param);
                default:
                    return GetData(param);
            }
		}
	}
}
