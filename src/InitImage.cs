/*
 * Keeps one lazily created instance that caches a prefab loaded from Resources, finds descendants
 * by name, shows a panel and tears it down. The cached prefab is static, so every caller shares it
 * until Destory clears it and the next InitObj loads it again.
 */
using UnityEngine;
using UnityEngine.UI;

public class InitImage
{
    static InitImage s_instance;
    GameObject m_Panel_Main;
    static GameObject mainObj;
    Image m_InitImg;



    private string c_strViewPath = "InitImg";

    private InitImage()
    {

    }

    public static InitImage Instance
    {
        get
        {
            if (null == s_instance)
            {
                s_instance = new InitImage();
            }
            return s_instance;
        }
    }

    GameObject InitObj()
    {
        // Returns the cached prefab when set, so only the first call reaches Resources.Load.
        if (null != mainObj)
        {
            return mainObj;
        }
        mainObj = Resources.Load(c_strViewPath) as GameObject;
        LogSystem.Instance.Assert(null != mainObj, "SimpleMesBox Init Error");
        return mainObj;
    }

    static Transform FindTransform(Transform ptf, string name)
    {
        Transform target = null;
        // The search includes inactive objects and ptf itself, and returns the first match in
        // GetComponentsInChildren order, or null.
        foreach (Transform t in ptf.GetComponentsInChildren(typeof(Transform), true))
        {
            if (t.name == name)
            {
                target = t;
                break;
            }
        }
        return target;
    }

    public void Show()
    {
        // The panel is shown only when it exists and its image has a sprite.
        if (null != m_Panel_Main && null != m_InitImg.sprite)
        {
            this.m_Panel_Main.SetActive(true);
        }
    }

    public void Destory()
    {
        if (null != m_Panel_Main)
        {
            GameObject.Destroy(m_Panel_Main);
        }
        if (null != mainObj)
        {
        }
        m_Panel_Main = null;
        mainObj = null;
    }
}
