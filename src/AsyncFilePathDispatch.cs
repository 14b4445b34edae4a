using System;
using System.Collections.Generic;
using Download;
using Memory;

/// <summary>
/// Answers "where is this file on disk" for the resource loader. A file listed in the version data
/// goes through DownloadDispatch (downloaded first when needed) and is answered with its full path
/// in the FileSystem; an unlisted file is answered at once with the FileSystem path if it exists,
/// else the streaming path. A failed download answers null.
/// </summary>
public class AsyncFilePathDispatch : CoreSingleton<AsyncFilePathDispatch>
{
    /// <summary>Download time-out in seconds handed to DownloadDispatch.</summary>
    public const float DOWNLOAD_TIMER_OUT = 20f;

    /// <summary>Waiting callbacks per requested name.</summary>
    protected Dictionary<string, List<Action<string>>> m_dicRequests = new Dictionary<string, List<Action<string>>>();
    protected OnDownloadDispatchSuccess m_OnDownloadSuccess;
    protected OnDownloadDispatchError m_OnDownloadError;

    public AsyncFilePathDispatch()
    {
        m_OnDownloadSuccess = DownloadCompleted;
        m_OnDownloadError = DownloadError;
    }

    public void Init()
    {
        m_dicRequests.Clear();
    }

    public void RequestFilePath(string fileName, Action<string> callback, int priority)
    {
        List<Action<string>> callbacks;
        if (m_dicRequests.TryGetValue(fileName, out callbacks))
        {
            callbacks.Add(callback);
            DownloadDispatchItem waiting = DownloadDispatch.Instance.GetItem(ref fileName);
            if (waiting != null && waiting.priority < priority) waiting.priority = priority;
            return;
        }

        string versionName = fileName;
        if (DownloadResVersion.Instance.GetFileVersion(ref versionName) == null)
        {
            callback(FileSystem.Instance.Exists(fileName) ? FileSystem.Instance.GetFullPath(fileName, false) : SystemSetting.AppPath + fileName);
            return;
        }

        callbacks = new List<Action<string>>();
        callbacks.Add(callback);
        m_dicRequests.Add(fileName, callbacks);
        // The request name rides along as attach object: the dispatch may report a completed name.
        DownloadDispatchItem item = DownloadDispatch.Instance.GetResource(fileName);
        item.OnSuccess(m_OnDownloadSuccess, fileName).OnError(m_OnDownloadError, fileName).priority = priority;
        item.Start(false, DOWNLOAD_TIMER_OUT);
    }

    /// <summary>Drops one waiting callback; the download stops when nobody waits any more.</summary>
    public bool CancelRequestFilePath(string fileName, Action<string> callback)
    {
        List<Action<string>> callbacks;
        if (!m_dicRequests.TryGetValue(fileName, out callbacks) || !callbacks.Remove(callback))
        {
            return false;
        }
        if (callbacks.Count == 0)
        {
            m_dicRequests.Remove(fileName);
            DownloadDispatchItem item = DownloadDispatch.Instance.GetItem(ref fileName);
            if (item != null) item.Stop();
        }
        return true;
    }

    protected void DownloadCompleted(string strFileName, MemoryBuffer buffer, object attachObject)
    {
        Answer((string)attachObject, FileSystem.Instance.GetFullPath(strFileName, false));
    }

    protected void DownloadError(string strFileName, object attachObject, string strErrorInfo)
    {
        Answer((string)attachObject, null);
    }

    protected void Answer(string requestName, string path)
    {
        List<Action<string>> callbacks;
        if (!m_dicRequests.TryGetValue(requestName, out callbacks))
        {
            return;
        }
        m_dicRequests.Remove(requestName);
        for (int i = 0; i < callbacks.Count; i++)
        {
            callbacks[i](path);
        }
    }
}
