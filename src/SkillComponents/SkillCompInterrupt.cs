/*
 * Holds a flag for whether the skill may be cancelled. Init resets it to false each time the pool
 * hands the component out, while Recovery leaves it alone.
 */
namespace SkillComponents
{
    /// <summary>
    ///     可打断功能组件
    /// </summary>
    public class SkillCompInterrupt : SkillCompBase
    {
        public bool DisableCancel = false;

        public void Init()
        {
            DisableCancel = false;
        }

        public ESkillCompType GetCompType()
        {
            return ESkillCompType.Interrupt;
        }

        public bool Update()
        {
            return false;
        }

        public void Recovery()
        {
        }
    }
}
