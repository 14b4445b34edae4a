/*
 * Keeps one lazily created manager whose StartCD passes a creature and skill id straight to the
 * OnStartCD delegate; nothing is stored or timed here.
 */
namespace Skill
{
    /// <summary>
    /// Starts skill cooldowns; whoever shows or keeps them sets OnStartCD.
    /// </summary>
    public class SkillCDManager
    {
        private static SkillCDManager s_Instance = null;
        public static SkillCDManager Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new SkillCDManager();
                return s_Instance;
            }
        }

        public StartCDNotify OnStartCD;

        public void StartCD(CreatureObject gameObject, int iSkillID)
        {
            // With no handler set, the call does nothing.
            if (OnStartCD != null)
                OnStartCD(gameObject, iSkillID);
        }
    }
}
