/*
 * When base.Run() returns false, turns the owner through RotateController to face along the vector
 * from its own position to the action's target position, then returns false.
 */
using UnityEngine;
using Action.SubAction;
using Action.Controller;


//面向目标
namespace SkillCmd
{
    public class SkillCmdFaceToTarget : SkillCmdBase
    {
        public override Skill.ESkillExecuteFuncType GetCmdType()
        {
            return Skill.ESkillExecuteFuncType.FaceToTarget;
        }

        public override void SetData(SkillAction action, SkillCmdDataBase data)
        {
            base.SetData(action, data);
        }

        public override bool Run()
        {
            if (base.Run() == false)
            {
                CreatureObject owner = m_Action.GetOwner();
                RotateController.Instance.SetObjectForward(owner, m_Action.GetTargetPosition() - owner.GetPosition());
                return false;
            }

            return true;
        }

    }
}
