namespace Skill
{
    /// <summary>
    /// Holds the switch for damage effects of skills cast by others.
    /// </summary>
    public class SkillDamageController
    {
        public static bool s_ShowEffect = true;
    }
}
