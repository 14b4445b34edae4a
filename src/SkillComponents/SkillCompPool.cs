/*
 * Keeps one stack of recycled components per component type so that skills can reuse them.
 * GetComponent pops a pooled instance or builds a new one, and calls Init before returning it.
 * RecoveryComponent calls Recovery and pushes the component back onto its type's stack.
 */
using System;
using System.Collections.Generic;

namespace SkillComponents
{
    /// <summary>
    ///     技能组件池
    /// </summary>
    public class SkillCompPool
    {
        private static SkillCompPool s_Instance;

        private Dictionary<ESkillCompType, Stack<SkillCompBase>> m_poolDic;

        public static SkillCompPool Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new SkillCompPool();
                }
                return s_Instance;
            }
        }

        public SkillCompPool()
        {
            m_poolDic = new Dictionary<ESkillCompType, Stack<SkillCompBase>>();
            // Creates a stack for each type below Count, so Count itself, which SkillCompStatic
            // reports, has none.
            for (int i = 0, iMax = (int)ESkillCompType.Count; i < iMax; i++)
            {
                m_poolDic[(ESkillCompType) i] = new Stack<SkillCompBase>();
            }
        }

        /// <summary>
        ///     获取组件
        /// </summary>
        /// <param name="type">组件枚举</param>
        /// <returns>功能组件</returns>
        public SkillCompBase GetComponent(ESkillCompType type)
        {
            SkillCompBase comp = null;
            Stack<SkillCompBase> stack;
            m_poolDic.TryGetValue(type, out stack);
            if (stack.Count == 0)
            {
                // Only the six types with a case here can be built fresh.
                switch (type)
                {
                    case ESkillCompType.Approach:
                        comp = new SkillCompApproach();
                        break;
                    case ESkillCompType.Interrupt:
                        comp = new SkillCompInterrupt();
                        break;
                    case ESkillCompType.Move:
                        comp = new SkillCompMove();
                        break;
                    case ESkillCompType.Rush:
                        comp = new SkillCompRush();
                        break;
					case ESkillCompType.Join:
						comp = new SkillCompJoin();
						break;
					case ESkillCompType.AnimationSpeed:
						comp = new SkillCompAnimationSpeed();
						break;
                }
            }
            else
            {
                comp = stack.Pop();
            }

            // Init runs for new and reused components alike, resetting per-use state such as the
            // move controller or the cancel and join flags.
            comp.Init();
            return comp;
        }

        /// <summary>
        ///     回收组件
        /// </summary>
        /// <param name="comp">组件</param>
        public void RecoveryComponent(SkillCompBase comp)
        {
            if (comp == null || comp.GetType() == typeof (SkillCompStatic))
            {
                return;
            }
            comp.Recovery();
            // The component's own type picks the stack, so it goes back to its matching pool.
            var type = comp.GetCompType();
            Stack<SkillCompBase> stack;
            m_poolDic.TryGetValue(type, out stack);
            // At most 100 are kept per type. With 100 already stacked, the component is recycled
            // but not pushed, and is left to the garbage collector.
            if (stack.Count < 100)
            {
                stack.Push(comp);
            }
        }

        public void ClearPool()
        {
            // Replaces every stack with an empty one, dropping all pooled components.
            for (int i = 0, iMax = (int)ESkillCompType.Count; i < iMax; i++)
            {
                m_poolDic[(ESkillCompType) i] = new Stack<SkillCompBase>();
            }
        }
    }
}
