/*
 * Pools scale components for effect objects. GetNewComp creates the shared pool on first use and
 * takes a component from it. Removed runs the base cleanup, then returns the component to that
 * pool. Recovery and ClearPool do nothing until the pool has been created.
 */
using Logic.Component;

namespace Effect
{
    /// <summary>
    /// Pooled component of an effect object for its scale; GCController empties the pool.
    /// </summary>
    public class EffectScaleComponent : ComponentBase
    {
        private static SimpleObjectPoll<EffectScaleComponent> s_pool;

        public static EffectScaleComponent GetNewComp()
        {
            if (s_pool == null)
            {
                s_pool = new SimpleObjectPoll<EffectScaleComponent>();
            }
            return s_pool.GetNode();
        }

        public static void Recovery(EffectScaleComponent comp)
        {
            if (s_pool != null)
            {
                s_pool.RecoverNode(comp);
            }
        }

        public static void ClearPool()
        {
            if (s_pool != null)
            {
                s_pool.Clear();
            }
        }

        public override void Removed()
        {
            base.Removed();
            Recovery(this);
        }
    }
}
