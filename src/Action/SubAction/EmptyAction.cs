/*
 * This placeholder action does nothing and never ends on its own. Run always returns true and
 * Cancel accepts any incoming action, so it holds the creature until the next action arrives.
 */
using UnityEngine;

namespace Action.SubAction
{
	/// <summary>
	/// EmptyAction 空动作
	/// </summary>
	public class EmptyAction : Action.Base.IObjectAction
	{
        #region 属性
        public string __Type { get { return "_Empty"; } }
        protected CreatureObject m_Owner = null;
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
        /// 开始
        /// </summary>
        public void Begin()
        { }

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
        /// Recover only drops the owner. Release does nothing, because the action holds no other
        /// state.
        /// </summary>
        public void Recover()
        {
            m_Owner = null;
        }

        public void Release()
        {
        }

        public Action.Base.EActionCancelType Cancel(Action.Base.IObjectAction action)
        {
            return Action.Base.EActionCancelType.Cancel;
        }


	}
}
