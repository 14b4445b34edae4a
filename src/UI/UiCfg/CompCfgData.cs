/*
 * Configuration for a text effect component whose target type is chosen by the compType attribute
 * from a fixed table of two entries, MShadow and MOutline.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;
using UI.UiEffect;

namespace UI.UiCfg
{
	public class CompCfgData : CfgDataBase
    {
        protected static Dictionary<string, Type> compNameTypeDic;
        static CompCfgData()
        {
            Dictionary<string, Type> tmpDic = new Dictionary<string, Type>();


            tmpDic.Add(MShadow.CompCfgTag, typeof(MShadow));
			tmpDic.Add(MOutline.CompCfgTag, typeof(MOutline));
			compNameTypeDic = tmpDic;
		}

        public static Type GetCompType(string compName)
        {
            if (string.IsNullOrEmpty(compName))
                return null;
            Type ret = null;
            compNameTypeDic.TryGetValue(compName, out ret);
            return ret;
        }

        public CompCfgData()
        {
		}

        public override void Init(string cfgID, XmlElement xe)
        {
            // The type is resolved before base.Init so attributes are matched against that
            // component's properties; a missing or unknown compType leaves the type null, and
            // nothing is parsed or bound.
            m_objType =  GetCompType( GetXmlAttribute(xe, "compType"));	
            base.Init(cfgID, xe);
        }

    }
}
