/*
 * Keeps a set of components in two parallel lists, where a name and its component sit at the same
 * index. GlobalConfig.BinaryFind looks names up and GlobalConfig.BinaryInsert places them. Adding
 * a component inserts its name, puts the component at the returned index, sets its owner and calls
 * Added. Removing by instance, type or name all ends in RemoveComponent(IComponent), which
 * notifies, calls Removed, clears the owner and deletes that index from both lists. Update ticks
 * the components from last to first. Release calls Removed on each component and then empties both
 * lists.
 */
using System;
using System.Collections.Generic;

namespace Logic.Component
{
    public class ComponentObject : NotifyBase
    {
        public delegate void OnRemoveComponentDelegate(IComponent comp);

        /// <summary>
        /// Compares the exact runtime type, so a subclass of T does not match. Returns the first
        /// match in list order, or null.
        /// </summary>
        public IComponent GetComponent<T>() where T : IComponent
        {
            if (m_components == null)
                return null;
            IComponent comp = null;
            for (int i = 0; i < m_components.Count; ++i) 
            {
                if (m_components[i].GetType() == typeof(T))
                {
                    comp = m_components[i];
                    break;
                }
            }
            return comp;
        }

        public IComponent GetComponent(string compName)
        {
            if (m_ltComponentNames == null || string.IsNullOrEmpty(compName))
                return null;

            // The names list and the components list share indices, so the position found for a
            // name indexes its component directly.
            int pos = GlobalConfig.BinaryFind(m_ltComponentNames, compName);
            if (pos < 0)
                return null;
            else
                return m_components[pos];
        }

        public IComponent AddComponent<T>(string compName) where T : IComponent, new()
        {
            if (m_components == null)
                m_components = new List<IComponent>();

            if (m_ltComponentNames == null)
                m_ltComponentNames = new List<string>();

            int pos = GlobalConfig.BinaryFind(m_ltComponentNames, compName);
            // If the name already exists, the stored component is returned and no new T is built.
            if (pos >= 0)
                return m_components[pos];

            IComponent comp = new T();
            return AddComponent(compName, comp);
        }

        public IComponent AddComponent(string compName, IComponent comp)
        {
            if (m_components == null)
                m_components = new List<IComponent>();

            if (m_ltComponentNames == null)
                m_ltComponentNames = new List<string>();
            int pos = GlobalConfig.BinaryFind(m_ltComponentNames, compName);
            // With a duplicate name, the passed component is returned without being stored, given
            // an owner or told it was Added.
            if (pos >= 0)
                return comp;

            Notify("AddComponent", comp);
            comp.Owner = this;
            // The component goes in at the index chosen for its name, which keeps both lists
            // aligned.
            pos = GlobalConfig.BinaryInsert(m_ltComponentNames, compName);
            m_components.Insert(pos, comp);
            comp.Added();

            return comp;
        }

        public void RemoveComponent(IComponent comp)
        {
            if (comp == null)
                return;

            // This notice goes out even when comp is not held by this object.
            Notify("RemoveComponent", comp);
            //通知所有其他的component，有component被移除了
            if (m_components.Contains(comp))
            {
                LogicBaseGlobal.LogicGlobalNotify.Notify("OnRemoveComponent", comp);
                comp.Removed();
                comp.Owner = null;
            }
            // Removes the same index from both lists so they stay aligned. Only the first match is
            // removed.
            for (int i = 0; i < m_components.Count; ++i )
            {
                if (m_components[i] == comp)
                {
                    m_components.RemoveAt(i);
                    m_ltComponentNames.RemoveAt(i);
                    return;
                }
            }
        }

        public void RemoveComponent<T>()
        {
            if (m_components == null)
                return;
            for (int i = 0; i < m_components.Count; ++i)
            {
                if (m_components[i].GetType() == typeof(T))
                {
                    RemoveComponent(m_components[i]);
                    return;
                }
            }
        }

        public void RemoveComponent(string compName)
        {
            if (m_ltComponentNames == null)
                return;
            int pos = GlobalConfig.BinaryFind(m_ltComponentNames, compName);
            if (pos < 0)
                return;

            RemoveComponent(m_components[pos]);
        }

        public virtual void Update()
        {
            if (m_components == null)
                return;

            // Walks backwards, so a component that removes itself during its Update does not shift
            // entries not yet visited.
            for( int i = m_components.Count - 1; i >= 0; --i )
            {
                m_components[i].Update();
            }
        }

        public override void Release()
        {
            base.Release();
            if (m_components == null)
                return;
            // Unlike RemoveComponent, this calls Removed without clearing Owner or sending
            // OnRemoveComponent.
            for (int i = 0; i < m_components.Count; ++i )
            {
                m_components[i].Removed();
            }
            m_components.Clear();
            m_ltComponentNames.Clear();
        }

        /// <summary>
        /// Index-aligned with m_ltComponentNames. Both lists are created lazily on the first add.
        /// </summary>
        protected List<IComponent> m_components;
        protected List<string> m_ltComponentNames;
    }
}
