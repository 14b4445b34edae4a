using System.Collections.Generic;
using System.IO;
using Memory;

public delegate void ReadCallback(string fileName, MemoryBuffer buffer);

/// <summary>
/// Reads files of the FileSystem into MemoryBuffers on a worker thread and calls back on the main
/// thread. A missing or unreadable file calls back with a null buffer. The callback takes the
/// buffer.
/// </summary>
public class AsyncFileDispatch : CoreSingleton<AsyncFileDispatch>
{
    public delegate void AsyncReadCallback(string fileName, MemoryBuffer buffer, object attachParam);

    protected class ReadRequest
    {
        public string fileName;
        public string fullPath;
        public AsyncReadCallback callback;
        public object attachParam;
        public MemoryBuffer buffer;
        public bool isCancel;
    }

    protected List<ReadRequest> m_ltRequests = new List<ReadRequest>();

    public void Init()
    {
        m_ltRequests.Clear();
    }

    public void ReadFile(string fileName, AsyncReadCallback callback, object attachParam)
    {
        ReadRequest request = new ReadRequest();
        request.fileName = fileName;
        request.callback = callback;
        request.attachParam = attachParam;
        // The path is resolved here, on the main thread; only the read runs on the worker.
        request.fullPath = FileSystem.Instance.Exists(fileName) ? FileSystem.Instance.GetFullPath(fileName, false) : null;
        m_ltRequests.Add(request);
        ThreadPoolManager.Instance.RunAsync(() =>
        {
            request.buffer = ReadBuffer(request.fullPath);
            ThreadPoolManager.Instance.QueueOnMainThread(() => ReadCompleted(request));
        });
    }

    protected static MemoryBuffer ReadBuffer(string fullPath)
    {
        if (string.IsNullOrEmpty(fullPath))
        {
            return null;
        }
        try
        {
            byte[] bytes = File.ReadAllBytes(fullPath);
            MemoryBuffer buffer = MemoryAllocator.Instance.GetBuffer((uint)bytes.Length);
            System.Array.ConstrainedCopy(bytes, 0, buffer.bytes, 0, bytes.Length);
            return buffer;
        }
        catch (System.Exception e)
        {
            LogSystem.Instance.LogError("AsyncFileDispatch read " + fullPath + " failed: " + e.Message);
            return null;
        }
    }

    protected void ReadCompleted(ReadRequest request)
    {
        m_ltRequests.Remove(request);
        if (request.isCancel)
        {
            if (request.buffer != null)
            {
                MemoryAllocator.Instance.RecoverBuffer(request.buffer);
            }
            return;
        }
        request.callback(request.fileName, request.buffer, request.attachParam);
    }

    /// <summary>
    /// Cancels the first pending read of fileName whose attach object is callback; its buffer goes
    /// back to the allocator.
    /// </summary>
    public bool CancelReadFile(ref string fileName, ReadCallback callback)
    {
        for (int i = 0; i < m_ltRequests.Count; i++)
        {
            ReadRequest request = m_ltRequests[i];
            if (!request.isCancel && request.fileName == fileName && Equals(request.attachParam, callback))
            {
                request.isCancel = true;
                return true;
            }
        }
        return false;
    }
}
