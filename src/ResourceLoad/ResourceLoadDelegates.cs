using System;

namespace ResourceLoad
{
    /// <summary>
    /// Reads a file and hands its bytes to callback.
    /// </summary>
    public delegate void READ_FILE(string strFileName, ReadCallback callback);
    /// <summary>
    /// Finds where the bundle named by strKey ("&lt;root&gt;&lt;name&gt;.") is on disk; onPath gets the
    /// full path, or an empty one when it cannot be had.
    /// </summary>
    public delegate void READ_FILE_PATH(string strKey, Action<string> onPath, int priority);

    /// <summary>
    /// Returning true keeps a reference to the resource.
    /// </summary>
    public delegate bool OnSuccess(object res, string bundleName, object attachObject);
    public delegate void OnError(string bundleName, object attachObject, string strErrorInfo);
    /// <summary>
    /// A dispatch item has finished, so its key can be dropped.
    /// </summary>
    public delegate void OperateCompletedDelegate(AsyncLoadDispatchItem item);

    public delegate void OnAsyncLoadOperateComplete(AsyncLoadItem item);
    public delegate void OnAsyncLoadSuccess(AsyncLoadItem item);
    public delegate void OnAsyncLoadError(AsyncLoadItem item, string strErrorInfo);

    public delegate void OnAsyncLoadDependentBundleSuccess(AsyncloadDependentItem item);
    public delegate void OnAsyncLoadDependentAssetSuccess(AsyncloadDependentItem item);
    public delegate void OnAsyncLoadDependentError(AsyncloadDependentItem item, string strErrorInfo);
    /// <summary>
    /// The current priority of one user of a bundle.
    /// </summary>
    public delegate int GetAsyncLoadPriority();
    public delegate void OnAsyncLoadOperateEnd(AsyncloadDependentItem item, EAsyncloadOperate op);
    public delegate void OnAsyncCreateOperateEnd(AsyncloadDependentItem item, EAsyncloadOperate op);
    /// <summary>
    /// The bundle's last reference is gone.
    /// </summary>
    public delegate void OnUnloadDependent(AsyncloadDependentItem item);
    public delegate void OnAsyncDependLoadPriorityChanged(AsyncloadDependentItem item);
    /// <summary>
    /// The bundle is created and its assets are asked for.
    /// </summary>
    public delegate void OnReadToLoadAsset(AsyncloadDependentItem item);
}
