/*
 * Forwards text to LogFunc when one is assigned and drops it otherwise.
 */
namespace UI.UILog
{
    public class UILog
    {
        public static Log LogFunc;
        public static void Log(string str)
        {
            if (null != LogFunc)
                LogFunc(str);
        }
    }
}
