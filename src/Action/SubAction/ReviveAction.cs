/*
 * Plays the owner's revive animation on Begin and does nothing else. Run always returns true, End
 * is empty, and Cancel accepts any incoming action.
 */
using UnityEngine;
using Action.Base;

namespace Action.SubAction
{
    /// <summary>
    /// 复活动作行为
    /// </summary>
    public class ReviveAction : IObjectAction
    {
        public string __Type { get { return "_Revive"; } }
        protected CreatureObject m_Owner = null;

        public void Init(CreatureObject owner)
        {
            m_Owner = owner;
        }

        public void Begin()
        {
            // 播放复活动画
            (m_Owner.AnimComp as ActionAnimationComp).PlayReviveAnimation();
        }

        public bool Run()
        {
            return true;
        }

        public void End()
        {
            
        }

        public void Recover()
        {
            // Drops the owner so a recovered instance keeps no reference to it.
            m_Owner = null;
        }

        public void Release()
        {
            
        }

        public EActionCancelType Cancel(IObjectAction action)
        {
            return EActionCancelType.Cancel;
        }
    }
}
