/*
 * Declares the lifecycle each skill component follows: Init when the pool hands it out, Update
 * reporting whether it is still active, and Recovery before reuse. SkillCompStatic is a shared
 * component that does nothing. Its type, Count, has no pool stack, and the pool never recycles it.
 */
namespace SkillComponents
{
    public interface SkillCompBase
    {
        ESkillCompType GetCompType();
        void Init();
        bool Update();
        void Recovery();
    }

    public class SkillCompStatic : SkillCompBase
    {
        private static SkillCompStatic s_Instance;

        public static SkillCompStatic Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new SkillCompStatic();
                }
                return s_Instance;
            }
        }

        public ESkillCompType GetCompType()
        {
            return ESkillCompType.Count;
        }

        public void Init()
        {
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
