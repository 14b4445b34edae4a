/*
 * Reads the UI configuration XML into three lookups: per-tag control settings from uiTypeOptions,
 * text-image records from emojiCfgs pushed into TextImageCfgData's static registry, and a map of
 * bundle parents and children from uiBundleCfgs. Each section's parse first clears what it fills,
 * so parsing again replaces earlier results, and a missing section leaves that lookup empty. A
 * tag-to-type change made through SetTagDataType takes effect only if it happens before
 * ParseUiTypeOptionXmls.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml;

namespace UI.UiCfg
{
    public class UiCfgMgr
    {
        public string cfgPath = "ui/firstbundle/firstbundle1/uiCfg.xml";

        /// <summary>
        /// Maps each child element name under uiTypeOptions to the CfgDataBase subtype created for
        /// every entry inside that element.
        /// </summary>
        protected Dictionary<string, Type> tagDic = new Dictionary<string, Type>() {
            {MUI.MText.FontUiCfgTag,typeof(FontCfgData)},
            {MUI.MButton.ButtonUiCfgTag,typeof(ButtonCfgData)},
            {MUI.MToggle.ToggleUiCfgTag,typeof(ToggleCfgData)},
            {MUI.MSlider.SliderUiCfgTag,typeof(SliderCfgData)},
            {MUI.MScrollbar.ScrollbarUiCfgTag,typeof(ScrollbarCfgData)},
            {MUI.MInputField.InputFieldUiCfgTag,typeof(InputFieldCfgData)},
            {MUI.MScrollView.ScrollviewUiCfgTag,typeof(ScrollviewCfgData)},
            {MUI.MList.ListUiCfgTag,typeof(ListCfgData)},
            {MUI.MPanel.PanelUiCfgTag,typeof(PanelCfgData)},
            {MUI.MUIGraphicBase.UiEffectCfgTag,typeof(CompCfgData)},
        };

        /// <summary>
        /// Per tag, the parsed ids in document order, with "none" in front.
        /// </summary>
        protected Dictionary<string, string[]> tagInfoIDs = new Dictionary<string, string[]>();
        protected Dictionary<string, Dictionary<string, CfgDataBase>> tagInfoDic = new Dictionary<string, Dictionary<string, CfgDataBase>>();

        public virtual void ParseUiCfg()
        {
        }

        public virtual void ParseUiCfgXml(XmlElement uiCfgsXml)
        {
            ParseUiTypeOptionXmls(UIUtil.GetFirstElement(uiCfgsXml, "uiTypeOptions"));
            ParseEmojiCfgsXmls(UIUtil.GetFirstElement(uiCfgsXml, "emojiCfgs"));
            ParseBundleCfgsXmls(UIUtil.GetFirstElement(uiCfgsXml, "uiBundleCfgs"));
        }

        /// <summary>
        /// Replaces any mapping already held for the tag; null or empty input is ignored.
        /// </summary>
        public virtual void SetTagDataType(string tag, Type t)
        {
            if (string.IsNullOrEmpty(tag) || t == null)
                return;
            if (tagDic.ContainsKey(tag))
                tagDic.Remove(tag);
            tagDic.Add(tag, t);
        }

        public virtual void ParseUiTypeOptionXmls(XmlElement xe)
        {
            // Both lookups are cleared even when the section is absent, and a tag whose element is
            // missing gets no entry at all, so lookups for it return null.
            tagInfoIDs.Clear();
            tagInfoDic.Clear();
            if (xe == null)
                return;
            foreach (KeyValuePair<string, Type> kvp in tagDic)
                ParseUiTypeOptionXml(UIUtil.GetFirstElement(xe, kvp.Key), kvp.Key, kvp.Value);
        }

        public virtual void ParseUiTypeOptionXml(XmlElement xml, string tag, Type t)
        {
            if (xml == null || string.IsNullOrEmpty(tag) || t == null)
                return;
            List<string> ids = new List<string>();
            // An existing dictionary for the tag is cleared and refilled instead of replaced, so a
            // reference obtained earlier from GetInfoDicByTag sees the new entries.
            Dictionary<string, CfgDataBase> dic = GetInfoDicByTag(tag);
            if (dic == null)
            {
                dic = new Dictionary<string, CfgDataBase>();
                tagInfoDic.Add(tag, dic);
            }
            if (tagInfoIDs.ContainsKey(tag))
                tagInfoIDs.Remove(tag);
            dic.Clear(); 
            // Every id array starts with "none"; children with cfgID a, b, a yield ["none", "a",
            // "b"], and the repeated a is logged and skipped.
            ids.Add("none");
            foreach (XmlNode n in xml.ChildNodes)
            {
                if (!(n is XmlElement))
                    continue;
                XmlElement ne = (XmlElement)n;
                string id = ne.GetAttribute("cfgID");
                if (string.IsNullOrEmpty(id))
                    continue;
                if (dic.ContainsKey(id))
                {
                    Debug.LogFormat(("UiCfgMgr.ParseUiCfgXml-warn:mult-uiCfgID=====" + id) + "***tag=" + tag);
                    continue;
                }
                // The type needs a public parameterless constructor; a type that is not a
                // CfgDataBase yields null here and its entries are skipped.
                CfgDataBase info = Activator.CreateInstance(t) as CfgDataBase;
                if (info == null)
                    continue;
                info.Init(id, ne);
                ids.Add(id);
                dic.Add(id, info);
            }
            tagInfoIDs.Add(tag, ids.ToArray());
        }

        public virtual string[] GetInfoIDsByTag(string tag)
        {
            if (string.IsNullOrEmpty(tag))
                return null;
            string[] ids = null;
            tagInfoIDs.TryGetValue(tag, out ids);
            return ids;
        }

        public virtual Dictionary<string, CfgDataBase> GetInfoDicByTag(string tag)
        {
            if (string.IsNullOrEmpty(tag))
                return null;
            Dictionary<string, CfgDataBase> dic = null;
            tagInfoDic.TryGetValue(tag, out dic);
            return dic;
        }

        /// <summary>
        /// Returns null for an empty id, an unknown tag or an unknown id.
        /// </summary>
        public virtual CfgDataBase GetCfgData(string tag, string uiCfgID)
        {
            if (string.IsNullOrEmpty(uiCfgID))
                return null;
            Dictionary<string, CfgDataBase> dic = GetInfoDicByTag(tag);
            if (dic == null)
                return null;
            CfgDataBase cfg = null;
            dic.TryGetValue(uiCfgID, out cfg);
            return cfg;
        }

        public virtual UiCfgData GetUiCfgData(string tag, string uiCfgID)
        {
            // Also null when the stored entry is not a UiCfgData.
            return GetCfgData(tag, uiCfgID) as UiCfgData;
        }

        public virtual void ParseEmojiCfgsXmls(XmlElement xe)
        {
            // The static registry is cleared even when the section is missing. Matching emojiCfg
            // elements at any depth are filled by UIUtil.BindXmlPro and registered, and a repeated
            // id keeps the first record.
            UGUI.TextImageCfgData.ClearAllTextImageCfgDatas();
            if (xe == null)
                return;
            foreach (XmlNode node in xe.GetElementsByTagName("emojiCfg"))
            {
                XmlElement e = (XmlElement)node;
                if (e == null)
                    continue;
                UGUI.TextImageCfgData d = new UGUI.TextImageCfgData();
                UIUtil.BindXmlPro(e, d);
                UGUI.TextImageCfgData.AddTextImageCfgData(d);
            }
        }

        protected Dictionary<string, string> m_bundleParentInfo = new Dictionary<string, string>();
        protected Dictionary<string, List<string>> m_bundleChildrenInfo = new Dictionary<string, List<string>>();

        public virtual void ParseBundleCfgsXmls(XmlElement xe)
        {
            m_bundleParentInfo.Clear();
            m_bundleChildrenInfo.Clear();
            if (xe == null)
                return;
            // Matches uiBundleCfg elements at any depth below the section, in document order.
            foreach (XmlNode n in xe.GetElementsByTagName("uiBundleCfg"))
                ParseBundleCfgsXml((XmlElement)n);
        }

        public virtual void ParseBundleCfgsXml(XmlElement e)
        {
            if (e == null)
                return;
            ParseBundleCfgsXml(e.GetAttribute("bundleName"), e);
        }

        public virtual void ParseBundleCfgsXml(string bn, XmlElement e)
        {
            if (string.IsNullOrEmpty(bn))
                return;
            CheckBundleParentAndChildren(bn, e);
        }

        public virtual void CheckBundleParentAndChildren(string bn, XmlElement e)
        {
            string parentName = e.GetAttribute("parentName");
            // Bundles without a parentName are not recorded, and a bundle seen again keeps its
            // first parent. If A and B both name parent P, the parent map gets A to P and B to P,
            // and P's children list becomes [A, B].
            if (string.IsNullOrEmpty(parentName) || m_bundleParentInfo.ContainsKey(bn))
                return;
            m_bundleParentInfo.Add(bn, parentName);
            List<string> children = null;
            m_bundleChildrenInfo.TryGetValue(parentName, out children);
            if (children == null)
            {
                children = new List<string>();
                m_bundleChildrenInfo.Add(parentName, children);
            }
            children.Add(bn);
        }

        public virtual string GetBundleParentName(string bundleName)
        {
            if (string.IsNullOrEmpty(bundleName))
                return null;
            string p = null;
            m_bundleParentInfo.TryGetValue(bundleName, out p);
            return p;
        }

        /// <summary>
        /// Returns the stored list itself, so changes made by the caller alter the map.
        /// </summary>
        public virtual List<string> GetBundleChildrenNames(string bundleName)
        {
            if (string.IsNullOrEmpty(bundleName))
                return null;
            List<string> list = null;
            m_bundleChildrenInfo.TryGetValue(bundleName, out list);
            return list;
        }
    }
}
