/*
 * Records timing samples between a start and a stop, then writes them to a text file. ProfilerData
 * holds one sample, and Star, Stop and AddData all return early until Init has run. Star raises
 * Profiler_Start and enables AddData, which stores samples only while running. Stop raises
 * Profiler_Stop, ends recording and writes any stored samples. WriteData adds a separator line and
 * one line per sample to profiler.txt under the ProfilerData folder, then empties the list.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Plain mutable record of one sample: function name, source path, line, run count and time used.
/// </summary>
class ProfilerData
{
    private string name;
    private float time;
    private string source;
    private int count;
    private int line;

    public string funcName
    {
        get { return name; }
        set { name = value; }
    }

    public float useTime
    {
        get { return time; }
        set { time = value; }
    }

    public string sourcePath
    {
        get { return source; }
        set { source = value; }
    }

    public int runCount
    {
        get { return count; }
        set { count = value; }
    }

    public int lineNum
    {
        get { return line; }
        set { line = value; }
    }
}

public class ProfilerManager: CoreSingleton<ProfilerManager>
{
    private List<ProfilerData> data;
    private StringBuilder strbd;
    private bool isInit;
    private bool runing;
    private string folderName = "ProfilerData";
    private string fileName = "profiler.txt";

    public void Init()
    {
        isInit = true;
        data = new List<ProfilerData>();
        strbd = new StringBuilder(256);
        runing = false;
    }

    public bool IsRun
    {
        get { return runing; }
    }

    public void Star()
    {
        if (!isInit)
        {
            return;
        }
        runing = true;
        // Start is announced after the flag is set and Stop before it is cleared, so listeners see
        // the manager as running during either notification.
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.Profiler_Start, null);
    }

    public void Stop()
    {
        if (!isInit)
        {
            return;
        }
        LogicalMessageNotify.Instance.Notify(ELogicalMessageType.Profiler_Stop, null);
        runing = false;
        // With nothing recorded, no file is touched.
        if (data.Count == 0)
        {
            return;
        }
        WriteData();
    }

    public void AddData(string funcname, string sourcepath, int runcount, int linenum, float usetime)
    {
        if (!isInit)
        {
            return;
        }

        // Samples outside a Star/Stop window are discarded.
        if (!runing)
        {
            return;
        }
        var d = new ProfilerData();
        d.funcName = funcname;
        d.sourcePath = sourcepath;
        d.runCount = runcount;
        d.useTime = usetime;
        d.lineNum = linenum;
        data.Add(d);
    }

    /// <summary>
    /// Writes the same per-sample lines to LogSystem instead of a file, after a dashed separator,
    /// and also empties the list.
    /// </summary>
    private void ShowLog()
    {
        if (!isInit)
        {
            return;
        }
        LogSystem.Instance.Log("--------------------------------------------------------");
        for (int i = 0; i < data.Count; i++)
        {
            strbd.Length = 0;
            ProfilerData d = data[i];
            // Each line reads like Name = f    Count = 3    UseTime = 0.5    SourcePath = s
            // Line = 12.
            string str = strbd.Append("Name = ").Append(d.funcName.ToString()).Append("    Count = ").Append(d.runCount.ToString())
                         .Append("    UseTime = ").Append(d.useTime.ToString()).Append("    SourcePath = ").Append(d.sourcePath.ToString())
                         .Append("    Line = ").Append(d.lineNum.ToString()).ToString();
            LogSystem.Instance.Log(str);
        }

        data.Clear();
    }

    private void WriteData()
    {
        if (!isInit)
        {
            return;
        }
        // The folder name is appended to DataPath with no separator added, so the result is a
        // subfolder only if DataPath ends with one.
        string dir = FileSystem.Instance.DataPath + folderName;
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }

        StreamWriter sw = null;
        string location = dir + "/" + fileName;
        // The file is created on first use and appended to afterwards, so it collects every
        // session, each after its own dashed line.
        if (!FileSystem.Instance.Exists(location))
        {
            FileSystem.Instance.CreateStreamWriter(location, Encoding.UTF8, out sw);
        }
        else
        {
            FileSystem.Instance.AppendStreamWriter(location, Encoding.UTF8, out sw);
        }

        // If no writer could be obtained, the samples are discarded rather than kept for another
        // attempt.
        if (sw == null)
        {
            data.Clear();
            return;
        }
        sw.WriteLine("-----------------------------------------------------------------");

        for (int i = 0; i < data.Count; i++)
        {
            strbd.Length = 0;
            ProfilerData d = data[i];
            string str = strbd.Append("Name = ").Append(d.funcName.ToString()).Append("    Count = ").Append(d.runCount.ToString())
                         .Append("    UseTime = ").Append(d.useTime.ToString()).Append("    SourcePath = ").Append(d.sourcePath.ToString())
                         .Append("    Line = ").Append(d.lineNum.ToString()).ToString();
            sw.WriteLine(str);
        }
        sw.Close();
        // Both the writer and FileSystem's handle for the same path are closed before the list is
        // emptied.
        FileSystem.Instance.CloseOpeningFile(location, null);

        data.Clear();
    }

    /// <summary>
    /// When recording is off and samples remain, writes them out; while recording, it leaves them
    /// for Stop.
    /// </summary>
    void LateUpdate()
    {
        if (runing)
        {
            return;
        }
        if (data.Count == 0)
        {
            return;
        }
        WriteData();
    }
}
