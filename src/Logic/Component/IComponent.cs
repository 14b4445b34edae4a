/*
 * Declares a component's owner, type key and priority, plus its add, update and remove hooks.
 */
namespace Logic.Component
{
	public delegate void OnCombineException();

	public interface IComponent
	{
		ComponentObject Owner
		{
			get;
			set;
		}

		string _CompType
		{
			get;
			set;
		}

		int Priority
		{
			get;
			set;
		}

		void Added();
		void Update();
		void Removed();
    }

}
