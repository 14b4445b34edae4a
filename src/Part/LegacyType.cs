/*
 * Declares enums for part swapping, skill targeting, skill script steps and skill component kinds,
 * along with a callback for a loaded exchanged part.
 */
using UnityEngine;

namespace Part
{
	public delegate void LoadPartCallBack(ExchangePartObject partInfo);

	public enum EChangePartType
	{
		none = 0,
		mountPoint = 1,		// 挂接部位
		replaceMainBody = 2,	// 替换主体离
	}
}

namespace Skill
{
	public enum ESkillTargetType
	{
		None = 0,
		Self = 1,
		Enemy = 2,
		Friend = 3,
		LockOrNone = 4,
		/// <summary>
		/// Count is one past the last real target type.
		/// </summary>
		Count = 5,

	}

	public enum ESkillExecuteFuncType
	{
		DisableCancel = 0,
		EnableCancel = 1,
		FaceToTarget = 2,
		PlaySound = 3,
		PlayAnimation = 4,
        AnimationSpeedChange = 5,
		PlayEffect = 6,
		PlayS2CEffect = 7,
		PlayFilter = 8,
		CameraShake = 9,
		PlayAmmo = 10,
		Rush = 11,
		CanApproach =12,
		DontApproach = 13,
		CanMove = 14,
		DontMove = 15,
		HappenDamage = 16,
		DamageBeatBack = 17,
		DamageFly = 18,
        DamageConverge = 19,
		Complete = 20,
		PreAnimation = 21,
        EnableJoin = 22,
        DisableJoin = 23,
		/// <summary>
		/// The values are explicit and contiguous from 0 to 23, so Count equals the number of real
		/// steps.
		/// </summary>
		Count = 24,
	}
}

namespace SkillComponents
{
    public enum ESkillCompType
    {
        Interrupt = 0,
        Join, 
        Approach,
        Rush,
        Move,
        AnimationSpeed,
        /// <summary>
        /// Count is one past the last component kind.
        /// </summary>
        Count
    }
}
