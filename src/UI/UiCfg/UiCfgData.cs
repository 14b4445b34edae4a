/*
 * Configuration base for MUIBase controls; subclasses extend BindUiPro to bind child parts and
 * extra settings around the reflected property binding.
 */
using UnityEngine;
using System.Reflection;
using UI.MUI;
using UI.UIRes;
using UI.UiEffect;


namespace UI.UiCfg
{
	public class UiCfgData : CfgDataBase
    {

        public UiCfgData()
        {
        }


		public virtual void BindUiPro(MUIBase ui)
		{
			BindObjPro(ui);
		}

		protected virtual void SetUiPro(MUIBase ui, PropertyInfo pi, string proValue)
		{
			SetObjPro(ui, pi, proValue);
		}


    }
    
}
