/*
 * Reads the UI config XML from a TextAsset. On top of the base parsing it records bundles marked
 * neverRelease and one XML element per deviceFlag. ParseUiCfg runs the base parse and the device
 * section, then has the screen manager refresh the main UI rect so device margins apply.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UI;
using UI.UiCfg;
using UnityEngine;

public class UIGCfgMgr : UiCfgMgr
{
    protected Dictionary<string, bool> m_neverRleaseBundls = new Dictionary<string, bool>();
    protected Dictionary<string, XmlElement> m_deviceCfgs = new Dictionary<string, XmlElement>();

	public UIGCfgMgr()
	{
	}

    public override void ParseUiCfg()
    {
        TextAsset ta = GIU.resMgr.GetResObj<TextAsset>(cfgPath);
        if (ta == null)
        {
            // A missing asset leaves all configs as they were and skips the screen refresh.
            return;
        }
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(ta.text);
        ParseUiCfgXml(UIUtil.GetFirstElement(xmlDoc, "uiCfgs"));
        GIU.screenMgr.RefreshMainUIRect();
    }

    public override void ParseUiCfgXml(XmlElement uiCfgsXml)
    {
        base.ParseUiCfgXml(uiCfgsXml);
        ParseDeviceCfgsXmls(UIUtil.GetFirstElement(uiCfgsXml, "deviceCfgs"));
    }

    public override void ParseBundleCfgsXml(string bn, XmlElement e)
    {
        // Bundles with an empty name are skipped, including the base parse.
        if (string.IsNullOrEmpty(bn))
        {
            return;
        }
        base.ParseBundleCfgsXml(bn, e);
        CheckBundleNeverRelease(bn, e);
    }

    protected virtual void CheckBundleNeverRelease(string bn, XmlElement e)
    {
        //xml如果配了neverRelease则永远不会卸载此ab
        if (e.GetAttribute("neverRelease") == "1" && !m_neverRleaseBundls.ContainsKey(bn))
        {
            // Only the attribute value "1" counts; a bundle seen twice is added once and is never
            // removed.
            m_neverRleaseBundls.Add(bn, true);
        }
    }

    public virtual bool IsBundleNeverRelease(string bn)
    {
        return m_neverRleaseBundls.ContainsKey(bn);
    }

    public virtual void ParseDeviceCfgsXmls(XmlElement xe)
    {
        // Cleared first, so a re-parse with no deviceCfgs element leaves no device entries.
        m_deviceCfgs.Clear();
        if (xe == null)
        {
            return;
        }
        // GetElementsByTagName searches all descendants; a later element with the same deviceFlag
        // replaces an earlier one.
        XmlNodeList nodeList = xe.GetElementsByTagName("deviceCfg");
        for (int i = 0; i < nodeList.Count; i++)
        {
            XmlElement deviceXe = (XmlElement)nodeList[i];
            if (deviceXe == null) continue;
            string deviceFlag = deviceXe.GetAttribute("deviceFlag");
            if (string.IsNullOrEmpty(deviceFlag)) continue;
            m_deviceCfgs[deviceFlag] = deviceXe;
        }
    }

    public virtual XmlElement GetDeviceXml(string deviceFlag)
    {
        if (string.IsNullOrEmpty(deviceFlag))
        {
            return null;
        }
        XmlElement xml = null;
        m_deviceCfgs.TryGetValue(deviceFlag, out xml);
        return xml;
    }

    public virtual Vector4 GetDeviceUiMargrinLTRB(string deviceFlag)
    {
        // Unknown devices get zero margins. For a known device, all four margin attributes must
        // parse as invariant-culture floats, such as 12.5. Vector4 is a struct, so callers get a
        // copy of the shared tV4.
        UIUtil.tV4.Set(0, 0, 0, 0);
        XmlElement xml = GetDeviceXml(deviceFlag);
        if (xml != null)
        {
            UIUtil.tV4.Set(float.Parse(xml.GetAttribute("uiMargrinLeft"), CultureInfo.InvariantCulture), float.Parse(xml.GetAttribute("uiMargrinTop"), CultureInfo.InvariantCulture), float.Parse(xml.GetAttribute("uiMargrinRight"), CultureInfo.InvariantCulture), float.Parse(xml.GetAttribute("uiMargrinBottom"), CultureInfo.InvariantCulture));
        }
        return UIUtil.tV4;
    }
}
