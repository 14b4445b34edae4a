/*
 * Static access point for app paths, a memory-warning flag and device facts. The paths and the
 * flag are plain static storage that other code sets. Memory figures come from
 * Platform.MobileCommunicator or, for SystemMemory, from /proc/meminfo read through Android Java
 * objects. Each platform flag is a constant getter, so this build answers as Android with the
 * phone SDK and the internet, and as not iOS, not web game, no auto login and no debug login.
 */
using UnityEngine;
using System.Text.RegularExpressions;

public class SystemSetting
{
    /// <summary>
    /// Both paths stay empty strings until some caller assigns them.
    /// </summary>
    protected static string s_DataPath = string.Empty;
    protected static string s_AppPath = string.Empty;
    protected static bool s_IsMemoryWarning = false;

    public static bool IsWifi()
    {
        // Only LAN reachability counts here; mobile carrier data returns false.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return true;
        }
        return false;    
    }

    public static string AppPath
    {
        get { return s_AppPath; }
        set { s_AppPath = value; }
    }

    public static string DataPath
    {
        get { return s_DataPath; }
        set { s_DataPath = value; }
    }

    public static bool IsMemoryWarning
    {
        get { return s_IsMemoryWarning; }
        set { s_IsMemoryWarning = value;}
    }

    public static long AvailableMemory
    {
        get { return Platform.MobileCommunicator.Instance.GetAvailableMemory(); }
    }

    public static int SystemMemory
    {
        get
        {
            // Reads only the first line of /proc/meminfo and takes the first digit run after
            // "MemTotal:", so "MemTotal: 3882312 kB" gives 3882312. Any exception gives -1. That
            // includes a null line, a first line without MemTotal (IndexOf returns -1 and
            // Substring throws) and a number too big for int.
            try
            {
                AndroidJavaObject reader = new AndroidJavaObject("java.io.FileReader", "/proc/meminfo");
                AndroidJavaObject bufReader = new AndroidJavaObject("java.io.BufferedReader", reader, 2 * 1024);
                string line = bufReader.Call<string>("readLine");
                // The reader is closed right after the first line, before any parsing can throw.
                bufReader.Call("close");
                line = line.Substring(line.IndexOf("MemTotal:"));
                line = Regex.Match(line, @"(\d+)").Groups[1].Value;
                return int.Parse(line);
            }
            catch (System.Exception)
            {
                return (-1);
            }
        }
    }
    public static bool isAndroid
    {
        get
        {
            return true;
        }
    }

    
    public static bool IsIOS
    {
        get
        {
            return false;
        }
    }
    
    public static bool UsePhoneSDK
    {
        get
        {
            return true;
        }
    }

    public static bool IsPhoneAutoLogin
    {
        get
        {
            return false;
        }
    }

    
    public static bool IsWebGame
    {
        get
        {
            return false;
        }
    }

    
    public static bool IsInternet
    {
        get
        {
            return true;
        }
    }

    public static int ProcessMemory
    {
        get
        {	   
	        // Integer division, so 5000 becomes 4; the unit is whatever GetUsedMemory reports,
	        // divided by 1024.
	        return Platform.MobileCommunicator.Instance.GetUsedMemory() / 1024;
        }
    }
    
    public static bool IsDebugLogin
    {
        get
        {
            return false;
        }
    }
}
