using UnityEngine;
using System.Runtime.InteropServices;

public class ClipboardManager
{
#if UNITY_IOS&&!UNITY_EDITOR
    [DllImport("__Internal")]
    private static extern void setPasteboard(string text);

    [DllImport("__Internal")]
    private static extern string getPasteboard();
#endif

#if UNITY_ANDROID && !UNITY_EDITOR
    AndroidJavaClass jc;
#endif


    public void SetText(string text)
    {
#if UNITY_IOS&&!UNITY_EDITOR
        setPasteboard(text);
#endif

#if UNITY_ANDROID && !UNITY_EDITOR
        if(jc == null)
        {
            jc = new AndroidJavaClass("com.seltevel.ClipboardManager");
        }

        jc.CallStatic("setclipboardtext", new object[]{text});
#endif
    }

    public string GetText()
    {
#if UNITY_IOS&&!UNITY_EDITOR
        return getPasteboard();
#endif

#if UNITY_ANDROID && !UNITY_EDITOR
        if (jc == null)
        {
            jc = new AndroidJavaClass("com.seltevel.ClipboardManager");
        }

        return jc.CallStatic<string>("getclipboardtext");
#endif
        return "";
    }
}
