/*
 * An interactive container element that only sets its UI type.
 */
using UI.UGUI;

namespace UI.MUI
{
	public class MCon : MUIInterActiveBase
	{
		public MCon()
		{
			m_uiType = (int)UiTypeEnmu.con;
		}
	}
}
