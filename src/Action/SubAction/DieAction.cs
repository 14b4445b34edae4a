/*
 * This action holds a creature in the dead state. Begin plays the death animation unless a flying
 * hit turned it off, Run never finishes, and Cancel gives way only to a ReviveAction. Recover
 * clears the owner and sets the animation flag back, so a reused instance plays the death
 * animation again.
 */
using UnityEngine;

namespace Action.SubAction
{
	/// <summary>
	///  DieAction 死亡动作
	/// </summary>
	public class DieAction : Action.Base.IObjectAction
	{
        #region 属性
        public string __Type { get { return "_Die"; } }
        protected CreatureObject m_Owner = null;

        /// <summary>
        /// 是否播放死亡动画
        /// 被击飞的情况中可能需要中断死亡
        /// </summary>
        public bool m_isPlayDeathAni = true;
        #endregion

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="owner"></param>
        public void Init(CreatureObject owner)
        {
            m_Owner = owner;
        }

        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="direction"></param>
        public void SetData(Vector3 direction)
        {
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Begin()
        {
            // DamageFlyAction.Cancel clears this flag when death arrives during a flight, so the
            // death animation is skipped.
            if (m_isPlayDeathAni)
            {
                (m_Owner.AnimComp as ActionAnimationComp).PlayDeathAnimation(false);
            }
        }

        /// <summary>
        /// 动作持续，直到被取消
        /// </summary>
        /// <returns></returns>
        public bool Run()
        {
            return true;
        }

        /// <summary>
        /// 结束动作
        /// </summary>
        public void End()
        {
        }

        /// <summary>
        /// 回收动作
        /// </summary>
        public void Recover()
        {
            m_Owner = null;
            // The flag is reset here because the pool may hand this object to another creature.
            m_isPlayDeathAni = true;
        }

        public void Release()
        {
        }

        public Action.Base.EActionCancelType Cancel(Action.Base.IObjectAction action)
        {
            if (action.GetType() == typeof(ReviveAction))
            {
                return Action.Base.EActionCancelType.Cancel;
            }
            return Action.Base.EActionCancelType.DontCancel;
        }
	}
}
