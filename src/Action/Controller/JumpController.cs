/*
 * Turns jump requests for a creature into calls on ActionInterface. A jump to a chosen point gets
 * a ground-snapped target and a duration worked out from the creature's speed. Trigger and server
 * jumps pass their given position and time through, and fall back to idle plus a direct placement
 * when the time is not positive. The lazily created singleton keeps no per-jump state, so calls do
 * not depend on each other.
 */
using System;
using UnityEngine;
using Action.Base;

namespace Action.Controller
{
    public class JumpController
    {
        private static JumpController m_instance;
        public static JumpController Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new JumpController();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Extra speed added to the creature's move speed, so a jump covers ground a little faster
        /// than running does.
        /// </summary>
        static float JUMP_MOVE_SPEED_ADD = 3;

        /// <summary>
        /// Returns the jump time so the caller can wait for it, or 0 for a null creature. Example:
        /// a distance of 6 and a move speed of 5 give a time of 6 / (5 + 3) = 0.75.
        /// </summary>
        public float TryJumpToPos(CreatureObject co, Vector3 toPos)
        {
            if (co == null)
            {
                return 0;
            }
            float distance = Vector3.Distance(co.GetPosition(), toPos);
            // distanceX equals distance, so the ratio is 1 and 'to' is toPos, with the height
            // dropped to the ground. A distance of 0 keeps the ratio at 1.
            float distanceX = distance;
            //根据玩家跑步速度加上额外速度计算跳跃时间，使跳跃时速度比玩家移动速度稍快
            float time = distanceX / (co.GetMoveSpeed() + JUMP_MOVE_SPEED_ADD);
            Vector3 to;
            float ratio = distance > 0 ? distanceX / distance : 1;
            to.x = co.GetPosition().x + ratio * (toPos.x - co.GetPosition().x);
            to.y = co.GetPosition().y + ratio * (toPos.y - co.GetPosition().y);
            to.z = co.GetPosition().z + ratio * (toPos.z - co.GetPosition().z);
            // Only the vertical coordinate is replaced, so the creature lands on the ground under
            // toPos rather than at toPos's own height.
            to.y = PhysicsUtil.GetGroundHeight(to);
            // The gravity value here is fixed, while the trigger and server paths take theirs from
            // the caller.
            ActionInterface.Instance.JumpTo(co, to, time, -9.8f);

            return time;
        }

        public void TryJumpByTrigger(CreatureObject co, Vector3 vPos, float time, float g)
        {
            if (co == null)
                return;
            // A time of zero or less leaves no arc to play, so the creature is set to idle and
            // placed straight at the end position.
            if (time <= 0)
            {
                ActionInterface.Instance.Idle(co);
                co.SetPosition(vPos);
            }
            else
                ActionInterface.Instance.JumpTo(co, vPos, time, g);
        }

        /// <summary>
        /// Unlike the other two entry points, this one does not check the creature for null before
        /// using it.
        /// </summary>
        public void TryJumpFromServer(CreatureObject co, Vector3 vPos, float time, float g = -9.8f)
        {
            float jump1Duration = co.GetClipLength("jump1");
            float jump5Duration = co.GetClipLength("jump5");
            // A landing clip length of 0 falls back to JumpAction's default landing time.
            if (jump5Duration == 0)
            {
                jump5Duration = SubAction.JumpAction.JUMP_5_DEFALUT_TIME;
            }

            // The server time covers the whole jump, so the take-off and landing clip lengths are
            // taken off and only the middle airborne part goes to JumpTo. Example: a time of 2,
            // jump1 of 0.4 and jump5 of 0.3 leave 1.3. A negative result is clamped to 0.
            float jump2Duration = time - jump1Duration - jump5Duration;

            if (jump2Duration < 0)
                jump2Duration = 0;

            if (time <= 0)
            {
                ActionInterface.Instance.Idle(co);
                co.SetPosition(vPos);
            }
            else
                ActionInterface.Instance.JumpTo(co, vPos, jump2Duration, g);
        }
    }
}
