/*
 * Abstract base for components that keeps the owning ComponentObject, a type string and a priority
 * behind virtual properties, and gives empty Added, Update and Removed hooks for subclasses to
 * override.
 */
namespace Logic.Component
{
    public abstract class ComponentBase : IComponent
    {
        private string _compType = "";
        private int m_iPriority = 0;
        protected ComponentObject m_Owner;

        public virtual ComponentObject Owner
        {
            get { return m_Owner; }
            set { m_Owner = value; }
        }
        public virtual string _CompType
        {
            get { return _compType; }
            set { _compType = value; }
        }
        public virtual int Priority
        {
            get { return m_iPriority; }
            set { m_iPriority = value; }
        }
        public virtual void Added() { }
        public virtual void Update() { }
        public virtual void Removed() { }
    }
}
