/*
 * Reads an effect command row: execute time, effect name, mount point, duration, position type and
 * an optional follow time. When base.Run() returns false, it plays the effect and places, binds or
 * attaches it according to the position type. The command also listens for the owner's
 * skillRushEnd notify and may start a one-shot timer for the follow time. Either event unparents
 * the effect's render object and forgets it, so the effect stays in the world but this command no
 * longer holds it. Recovery removes the notify, and ClearEffect releases an effect that is still
 * held.
 */
#region
using System;
using UnityEngine;
using Action;
using Effect;
using Action.SubAction;
using Logic.Mono;
using SkillComponents;
using MountPoint;
using Sound;
using Object = UnityEngine.Object;
#endregion

namespace SkillCmd
{
	public class SkillCmdDataEffect : SkillCmdDataBase
	{
		public static SkillCmdDataEffect GetData(string[] param)
		{
			SkillCmdDataEffect data = new SkillCmdDataEffect();
			data.textParams = param;
			data.fExcuteTime = Convert.ToSingle(param[0]);
			data.sEffectName = param[1];
			data.iMountID = param[2];
			data.fDuration = Convert.ToSingle(param[3]);
			data.fPositionType = Convert.ToInt32(param[4]);
			// param[5] must exist but may be empty. Empty leaves fFollowTime at 0, and then Run
			// starts no timer.
			if(string.IsNullOrEmpty(param[5]) == false)
			{
				data.fFollowTime = Convert.ToSingle(param[5]);
			}

			return data;
		}

		public string sEffectName = "";
		public string iMountID = "";
		public float fDuration = 0;
		public int fPositionType = 0;
		public float fFollowTime = 0f;//跟随时长，小于0时表示全生命周期跟随
	}

	public class SkillCmdEffect : SkillCmdBase
	{
		public static bool s_ShowEffect = true; 
		private EffectObject effectObject;
        protected LogicalMessageNotifyCallback m_OnSkillRushEnd;//技能位移结束
        protected CustomTimerController.OnTimerEvent m_OnFollowEnd;//跟随结束
		protected SkillCmdDataEffect m_data;
        protected float m_fFollowTime = 0f;
		public SkillCmdEffect()
		{
            m_OnFollowEnd = OnFollowEnd;
            m_OnSkillRushEnd = onSkillRushEnd;
		}

		public override Skill.ESkillExecuteFuncType GetCmdType()
		{
			return Skill.ESkillExecuteFuncType.PlayEffect;
		}

		public override void SetData(SkillAction action, SkillCmdDataBase data)
		{
			base.SetData(action, data);
            // The notify is added here rather than in Run, so a rush end that arrives before Run
            // only removes the notify.
            m_Action.GetOwner().AddNotify("skillRushEnd", m_OnSkillRushEnd);

			m_data = data as SkillCmdDataEffect;
            m_fFollowTime = m_data.fFollowTime;
		}


        private void onSkillRushEnd(object value, object attachParam)
        {
            if (effectObject != null)
            {
                if (effectObject.RenderGameObject != null)
                {
                    effectObject.RenderGameObject.transform.parent = null;
                }

                effectObject = null;
            }

            if (m_Action != null && m_Action.GetOwner() != null)
            {
                // Removing the notify makes this handler act once per SetData.
                m_Action.GetOwner().RemoveNotify("skillRushEnd", m_OnSkillRushEnd);
            }

        }


		private void OnFollowEnd(CustomTimer timer, object paramList)
		{
            if (effectObject != null && m_fFollowTime > 0)
			{
				effectObject.RenderGameObject.transform.parent = null;
				// Zeroing the follow time and dropping the effect make any later call do nothing.
				m_fFollowTime = 0;
                effectObject = null;
			}
		}


		public override bool Run()
		{
			if (base.Run() == false)
			{
				Vector3 vTarget = Vector3.zero;
				Vector3 vFor = Vector3.zero;
				CreatureObject owner = m_Action.GetOwner();
				CreatureObject target = m_Action.GetNowTarget();
				// A verified action always shows the effect. An unverified one skips it when
				// s_ShowEffect is off.
				if (m_Action.GetIsVerify() == false && !SkillCmdEffect.s_ShowEffect)
				{
					return false;
				}
				// With no target, types 0, 2 and 4 start at the action's target position. Types 2,
				// 3, 4 and 5 with their needed target or owner start at the zero vector, then get
				// bound or attached below.
				if ((m_data.fPositionType == 0 || m_data.fPositionType == 2 || m_data.fPositionType == 4) &&
				    target == null)
				{
					vTarget = m_Action.GetTargetPosition();
				}
				vFor.x = 0.1f;
				if (m_data.fPositionType == 0 && target != null)
				{
					vTarget = MountPointManager.Instance.GetMountPointPosByName(target, m_data.iMountID);
				}
				else if (m_data.fPositionType == 1)
				{
					vTarget = MountPointManager.Instance.GetMountPointPosByName(owner, m_data.iMountID);
				}
				// The direction is the owner-to-target vector plus the mount point's forward
				// vector.
				vFor = m_Action.GetTargetPosition() - owner.GetPosition() +
				       MountPointManager.Instance.GetMountPointForByName(owner, m_data.iMountID);
				effectObject = EffectController.Instance.PlayEffect2(m_data.sEffectName, vTarget, vFor, m_data.fDuration);

                
               
				if (effectObject != null)
				{
					// Type 2 binds to the target's mount point and type 3 binds to the owner's.
					// Types 4 and 5 reuse or add a follow component that tracks the target's or
					// the owner's render object. With no target, types 2 and 4 are neither bound
					// nor followed.
					if (m_data.fPositionType == 2 && target != null)
					{
                        MonoInterface.BindEffectTo(effectObject, target, m_data.iMountID);
					}
					else if (m_data.fPositionType == 3)
					{
						MonoInterface.BindEffectTo(effectObject, owner, m_data.iMountID);
					}
					else if (m_data.fPositionType == 4 && target != null)
					{
						EffectFollowComponent effectComp =
							effectObject.GetComponent<EffectFollowComponent>() as EffectFollowComponent;
						if (effectComp == null)
						{
							effectComp = EffectFollowComponent.GetNewComp();
							effectObject.AddComponent(EffectFollowComponent.CompName, effectComp);
						}
						effectComp.SetAttachObject(target.RenderGameObject);
					}
					else if (m_data.fPositionType == 5)
					{
						EffectFollowComponent effectComp =
							effectObject.GetComponent<EffectFollowComponent>() as EffectFollowComponent;
						if (effectComp == null)
						{
							effectComp = EffectFollowComponent.GetNewComp();
							effectObject.AddComponent(EffectFollowComponent.CompName, effectComp);
						}
						effectComp.SetAttachObject(owner.RenderGameObject);
					}
				}
				// A zero or negative follow time starts no timer, so the effect stays as placed
				// until the rush ends.
				if(this.m_fFollowTime > 0)
				{
					// The timer calls OnFollowEnd once after m_fFollowTime seconds.
					CustomTimerController.Instance.DoOnce(this.m_OnFollowEnd, null, m_fFollowTime);
				}

				return false;
			}

			return true;
		}

		public override void Recovery()
		{
			// Also removes the notify when the rush end never fired.
			m_Action.GetOwner().RemoveNotify("skillRushEnd", m_OnSkillRushEnd);

			base.Recovery();
            effectObject = null;
			m_data = null;
		}
		/// <summary>
		/// An effect already handed off by rush end or follow end is no longer held, so it is not
		/// released here.
		/// </summary>
		public void ClearEffect()
		{
			if (null != effectObject)
			{
				effectObject.Release();
			}
			effectObject = null;
		}

	}
}
