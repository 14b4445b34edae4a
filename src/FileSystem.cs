using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// The game's file layer. A relative name means DataPath + strMidDir + name; a rooted path (or
/// isAllPath) is used as it is. A file opened through here stays "opening" until
/// CloseOpeningFile, and cannot be opened a second time before that. Thread-safe.
/// </summary>
public class FileSystem
{
    private static FileSystem s_Instance;
    public static FileSystem Instance
    {
        get { if (s_Instance == null) { s_Instance = new FileSystem(); } return s_Instance; }
    }

    protected string m_strDataPath = string.Empty;
    /// <summary>
    /// Root of every relative name, e.g. the persistent data path with a trailing slash.
    /// </summary>
    public string DataPath
    {
        get { return m_strDataPath; }
        set { m_strDataPath = value == null ? string.Empty : value; }
    }
    /// <summary>
    /// Folder between DataPath and the relative names; empty by default.
    /// </summary>
    public string strMidDir = string.Empty;

    protected object m_Locker = new object();
    /// <summary>
    /// Open streams by full path.
    /// </summary>
    protected Dictionary<string, Stream> m_OpeningFiles = new Dictionary<string, Stream>();

    /// <summary>
    /// Full path with '/' separators.
    /// </summary>
    public string GetFullPath(string strFileName, bool isAllPath = false)
    {
        string path = (isAllPath || Path.IsPathRooted(strFileName)) ? strFileName : m_strDataPath + strMidDir + strFileName;
        if (string.IsNullOrEmpty(path))
            return string.Empty;
        return Path.GetFullPath(path).Replace("\\", "/");
    }

    public bool Exists(string strFileName)
    {
        return File.Exists(GetFullPath(strFileName));
    }

    /// <summary>
    /// 0 when the file does not exist.
    /// </summary>
    public long GetFileSize(string strFileName)
    {
        FileInfo info = new FileInfo(GetFullPath(strFileName));
        return info.Exists ? info.Length : 0;
    }

    /// <summary>
    /// Reads the whole file as UTF-8 text; false (and "") when it cannot be read.
    /// </summary>
    public bool LoadText(string strFileName, out string text)
    {
        text = string.Empty;
        try
        {
            text = File.ReadAllText(GetFullPath(strFileName), Encoding.UTF8);
            return true;
        }
        catch (Exception e)
        {
            LogSystem.Instance.LogError("FileSystem LoadText " + strFileName + ":" + e.Message);
            return false;
        }
    }

    /// <summary>
    /// Opens the file and records it as opening. Writing modes create the folder first.
    /// </summary>
    protected FileStream OpenStream(string strFileName, bool isAllPath, FileMode mode, FileAccess access)
    {
        string path = GetFullPath(strFileName, isAllPath);
        lock (m_Locker)
        {
            if (m_OpeningFiles.ContainsKey(path))
            {
                LogSystem.Instance.LogError("FileSystem file is opening:" + path);
                return null;
            }
            try
            {
                if (access != FileAccess.Read)
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                FileStream stream = new FileStream(path, mode, access, access == FileAccess.Read ? FileShare.Read : FileShare.None);
                m_OpeningFiles.Add(path, stream);
                return stream;
            }
            catch (Exception e)
            {
                if (access != FileAccess.Read || File.Exists(path))
                    LogSystem.Instance.LogError("FileSystem open " + path + ":" + e.Message);
                return null;
            }
        }
    }

    public bool OpenFileStreamRead(string strFileName, out FileStream stream, bool isAllPath = false)
    {
        stream = OpenStream(strFileName, isAllPath, FileMode.Open, FileAccess.Read);
        return stream != null;
    }

    public bool OpenBinaryReader(string strFileName, out BinaryReader reader, bool isAllPath = false)
    {
        FileStream stream = OpenStream(strFileName, isAllPath, FileMode.Open, FileAccess.Read);
        reader = stream == null ? null : new BinaryReader(stream);
        return reader != null;
    }

    /// <summary>
    /// Creates the file, or empties it if it exists.
    /// </summary>
    public bool CreateFileStreamWrite(string strFileName, out FileStream stream)
    {
        stream = OpenStream(strFileName, false, FileMode.Create, FileAccess.Write);
        return stream != null;
    }

    /// <summary>
    /// Writes from the start; the file is created, or emptied if it exists.
    /// </summary>
    public bool OpenBinaryWriter(string strFileName, out BinaryWriter writer, bool isAllPath = false)
    {
        FileStream stream = OpenStream(strFileName, isAllPath, FileMode.Create, FileAccess.Write);
        writer = stream == null ? null : new BinaryWriter(stream);
        return writer != null;
    }

    public bool CreateBinaryWriter(string strFileName, out BinaryWriter writer)
    {
        return OpenBinaryWriter(strFileName, out writer, false);
    }

    /// <summary>
    /// Writes after the end of the file, creating it if needed.
    /// </summary>
    public bool AppendBinaryWriter(string strFileName, out BinaryWriter writer)
    {
        FileStream stream = OpenStream(strFileName, false, FileMode.Append, FileAccess.Write);
        writer = stream == null ? null : new BinaryWriter(stream);
        return writer != null;
    }

    public bool CreateStreamWriter(string strFileName, Encoding encoding, out StreamWriter writer)
    {
        FileStream stream = OpenStream(strFileName, false, FileMode.Create, FileAccess.Write);
        writer = stream == null ? null : new StreamWriter(stream, encoding);
        return writer != null;
    }

    public bool AppendStreamWriter(string strFileName, Encoding encoding, out StreamWriter writer)
    {
        FileStream stream = OpenStream(strFileName, false, FileMode.Append, FileAccess.Write);
        writer = stream == null ? null : new StreamWriter(stream, encoding);
        return writer != null;
    }

    /// <summary>
    /// Ends the "opening" record of the file and closes its stream; stream may be null or already
    /// closed. Writers should be flushed (or closed) before.
    /// </summary>
    public void CloseOpeningFile(string strFileName, Stream stream)
    {
        string path = GetFullPath(strFileName);
        Stream opening = null;
        lock (m_Locker)
        {
            if (m_OpeningFiles.TryGetValue(path, out opening))
                m_OpeningFiles.Remove(path);
        }
        if (opening != null)
            opening.Close();
        if (stream != null && stream != opening)
            stream.Close();
    }

    public void DeleteFile(string strFileName, bool isAllPath)
    {
        if (string.IsNullOrEmpty(strFileName))
            return;
        try
        {
            string path = GetFullPath(strFileName, isAllPath);
            if (File.Exists(path))
                File.Delete(path);
        }
        catch (Exception e)
        {
            LogSystem.Instance.LogError("FileSystem DeleteFile " + strFileName + ":" + e.Message);
        }
    }

    /// <summary>
    /// Deletes the folder with everything in it.
    /// </summary>
    public void DeleteDirectory(string strDirName)
    {
        try
        {
            string path = GetFullPath(strDirName);
            if (Directory.Exists(path))
                Directory.Delete(path, true);
        }
        catch (Exception e)
        {
            LogSystem.Instance.LogError("FileSystem DeleteDirectory " + strDirName + ":" + e.Message);
        }
    }

    /// <summary>
    /// Copies into place, creating the target folder; false when it fails.
    /// </summary>
    public bool CopyFile(string strSrcFileName, string strDesFileName, bool overwrite)
    {
        try
        {
            string des = GetFullPath(strDesFileName);
            Directory.CreateDirectory(Path.GetDirectoryName(des));
            File.Copy(GetFullPath(strSrcFileName), des, overwrite);
            return true;
        }
        catch (Exception e)
        {
            LogSystem.Instance.LogError("FileSystem CopyFile " + strSrcFileName + ":" + e.Message);
            return false;
        }
    }

    /// <summary>
    /// Drops the spare room of the opening-file table.
    /// </summary>
    public void ClearMemory()
    {
        lock (m_Locker)
        {
            m_OpeningFiles.TrimExcess();
        }
    }
}
