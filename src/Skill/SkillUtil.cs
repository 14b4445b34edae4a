/*
 * Decides whether a releaser is within a skill's cast range.
 */
namespace Skill
{
    public class SkillUtil
    {
        /// <summary>
        /// A negative distance means unlimited range. With no target type, or with no target, the
        /// distance to vTargetPos rounded to two decimals is compared. When that point is out of
        /// range and isDirectRelease is set, vTargetPos is pulled in to the range limit and the
        /// check passes. Example: with range 5 and a point 8 away, the point moves 5 along the same
        /// direction. With a target, the unrounded distance is compared against the range plus the
        /// target's Volume.
        /// </summary>
        public static bool JudgeAttackDistance(CreatureObject releaser, SkillScriptData skillData, CreatureObject target, ref UnityEngine.Vector3 vTargetPos)
        {
            if (skillData.distance < 0)
            {
                return true;
            }

            float distance = 0;

            if (skillData.targetType == ESkillTargetType.None)
            {
                distance = (float)System.Math.Round((releaser.GetPosition() - vTargetPos).magnitude, 2);

                if (distance > skillData.distance)
                {
                    if (skillData.isDirectRelease != 0)
                    {
                        vTargetPos = releaser.GetPosition() + (vTargetPos - releaser.GetPosition()).normalized * skillData.distance;
                        return true;
                    }
                }

                return (distance <= skillData.distance);
            }
            else if (target != null)
            {
                distance = (releaser.GetPosition() - target.GetPosition()).magnitude;
                return (distance <= skillData.distance + target.Volume);
            }
            else
            {
                distance = (float)System.Math.Round((releaser.GetPosition() - vTargetPos).magnitude, 2);

                if (distance > skillData.distance)
                {
                    if (skillData.isDirectRelease != 0)
                    {
                        vTargetPos = releaser.GetPosition() + (vTargetPos - releaser.GetPosition()).normalized * skillData.distance;
                        return true;
                    }
                }

                return (distance <= skillData.distance);
            }
        }
    }
}
