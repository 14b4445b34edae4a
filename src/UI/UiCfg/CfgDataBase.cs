/*
 * Base for UI configuration objects read from XML: each attribute whose name matches a public
 * property of the target type is kept as text and later written by reflection onto an object of
 * that type.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;
using System.Xml;
using UI.MUI;
using UI.UIRes;
using UI.UiEffect;
using System.Reflection;

namespace UI.UiCfg
{
	public class CfgDataBase
	{
        protected string m_uiCfgID;
        public virtual string uiCfgID { get { return m_uiCfgID; } }

		protected Type m_objType;
		public virtual Type objType { get { return m_objType; } }

		protected Dictionary<PropertyInfo, string> proValueDic;

        public CfgDataBase()
        {
        }

        /// <summary>
        /// m_objType must be set before this runs, as the subclass constructors do; with no type or
        /// no element nothing is parsed, and BindObjPro then does nothing.
        /// </summary>
        public virtual void Init(string cfgID, XmlElement xe)
        {
            m_uiCfgID = cfgID;
			// parse node-attribute --bind to m_objType mValue --
			if (m_objType != null && xe != null)
			{
				proValueDic = new Dictionary<PropertyInfo, string>();
				PropertyInfo pi;
				foreach (XmlAttribute xa in xe.Attributes)
				{
					pi = m_objType.GetProperty(xa.Name);
					if(pi!=null)
						proValueDic.Add(pi, xa.Value);
				}
			}
        }


		public virtual void BindObjPro(System.Object obj)
		{
			if (obj == null || proValueDic == null)
				return;
			// Objects of another type are skipped rather than failing on a property mismatch.
			if (!m_objType.IsInstanceOfType(obj))
				return;

			foreach (KeyValuePair<PropertyInfo, string> kv in proValueDic)
			{
				if (kv.Key == null)
					continue;

				SetObjPro(obj, kv.Key, kv.Value);
			}
		}


		/// <summary>
		/// Text is converted with the invariant culture, so "0.5" reads as 0.5 whatever the system
		/// locale; text that cannot be converted to the property type makes Convert.ChangeType
		/// throw.
		/// </summary>
		protected virtual void SetObjPro(System.Object obj, PropertyInfo pi, string proValue)
		{
			// -- Set Property Value --
			pi.SetValue(obj, Convert.ChangeType(proValue, pi.PropertyType, System.Globalization.CultureInfo.InvariantCulture), null);
		}
		
		/// <summary>
		/// 获取属性,如果属性存在则返回,否则返回空
		/// </summary>
		protected virtual string GetXmlAttribute(XmlElement xe, string attr)
		{
			// Returns null, not an empty string, when the element or the attribute is missing.
			if (xe != null && !string.IsNullOrEmpty(attr) && xe.HasAttribute(attr))
				return xe.GetAttribute(attr);
			else
				return null;
		}
	}
    
}
