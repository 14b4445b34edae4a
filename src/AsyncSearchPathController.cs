/*
 * Queues path-search requests, at most one waiting per creature, and runs one search at a time on
 * a worker thread, delivering each result back on the main thread. SearchPath merges a request
 * into m_Waits through AddData and calls CheckNext only when nothing is running. CheckNext moves
 * the head of m_Waits into m_RuningData and calls RunSearch, which runs AsyncFunc on the thread
 * pool. AsyncFunc calls Find and then queues SearchCompleted onto the main thread. SearchCompleted
 * hands the path to the item's callback, returns the item to the pool and chains to the next
 * waiter. m_TempResult is written by Find on the worker and read by SearchCompleted on the main
 * thread, and only that ordering links the two.
 */
using System.Collections.Generic;
using UnityEngine;


public class AsyncSearchPathController : CoreSingleton<AsyncSearchPathController>
{
    public delegate void AsyncFuncDel();

    private SimpleObjectPoll<SearchPathItem> m_DataPool = new SimpleObjectPoll<SearchPathItem>();
    /// <summary>
    /// Outcome of the last Find. SearchCompleted reads it only after AsyncFunc has queued it, so it
    /// always belongs to the current m_RuningData.
    /// </summary>
    private bool m_TempResult = false;
    /// <summary>
    /// Item whose search is in flight. Null means idle, which is the condition SearchPath checks
    /// before starting a search.
    /// </summary>
    public SearchPathItem m_RuningData = null;
    public List<SearchPathItem> m_Waits = new List<SearchPathItem>();
    private System.Action m_AsyncFuncAction;
    private System.Action m_AsyncCallBackAction;
    public AsyncSearchPathController()
    {
        // Both delegates are built once here and reused for every run and every main-thread
        // callback.
        this.m_AsyncFuncAction = new System.Action(this.AsyncFunc);
        this.m_AsyncCallBackAction = new System.Action(this.SearchCompleted);   
    }
    private void AsyncFunc()
    {
        this.Find();
        ThreadPoolManager.Instance.QueueOnMainThread(this.m_AsyncCallBackAction);
    }
    /// <summary>
    /// The request is always queued first. If the same creature is being searched and isClear is
    /// set, the running item is stopped. The new request then starts from SearchCompleted's
    /// CheckNext, like any request made while a search is running.
    /// </summary>
    public void SearchPath(CreatureObject co, Vector3 StartPos, Vector3 EndPos, ulong targetId, float offDis, Action.SubAction.MovementActionEndCallBack endCall, object endCallParam, object attachObj, SearchPathCallBack callback, bool isCheckCanTransportSearch = false, bool isClear = false)
    {
        this.AddData(co, StartPos, EndPos, targetId, offDis, endCall, endCallParam, attachObj, isCheckCanTransportSearch, callback);
        if (m_RuningData != null)
        {
            if (m_RuningData.m_Co == co)
            {
                if (isClear)
                {
                    StopCurRunningSearch();
                }
            }
        }
        else
        {
            this.CheckNext();
        }
    }

    void StopCurRunningSearch()
    {
        if (m_RuningData != null)
        {
            m_RuningData.Stop();
        }
    }
    /// <summary>
    /// Stopped waiting items stay in m_Waits. CheckNext still dequeues and searches them later, and
    /// SearchCompleted passes them to the callback only if their State is still running.
    /// </summary>
    public void StopSearch(CreatureObject co)
    {
        if (m_RuningData != null)
        {
            if (m_RuningData.m_Co == co)
            {
                m_RuningData.Stop();
            }
        }

        for (int i = 0; i < m_Waits.Count; i++)
        {
            if (m_Waits[i].m_Co == co)
            {
                m_Waits[i].Stop();
            }
        }
    }
    private void AddData(CreatureObject co, Vector3 StartPos, Vector3 EndPos, ulong targetId, float offDis, Action.SubAction.MovementActionEndCallBack endCall, object endCallParam, object attachObj, bool isCheckCanTransportSearch, SearchPathCallBack callback)
    {
        // The running item has already left m_Waits, so a creature can have one running item and
        // one waiting item. A second waiting request overwrites the first in place and keeps its
        // queue position.
        for (int i = 0; i < this.m_Waits.Count; i++)
        {
            if (this.m_Waits[i].m_Co == co)
            {
                this.m_Waits[i].m_StartPos = StartPos;
                this.m_Waits[i].m_EndPos = EndPos;
                this.m_Waits[i].m_TargerId = targetId;
                this.m_Waits[i].m_OffDis = offDis;
                this.m_Waits[i].m_EndCall = endCall;
                this.m_Waits[i].m_EndCallParam = endCallParam;
                this.m_Waits[i].m_AttachObj = attachObj;
                this.m_Waits[i].m_isCheckCanTransport = isCheckCanTransportSearch;
                this.m_Waits[i].m_CallBack = callback;
                return;
            }
        }
        // A new creature gets a pooled item appended at the tail, so creatures are served first
        // in, first out.
        SearchPathItem item = this.m_DataPool.GetNode();
        item.m_Co = co;
        item.m_StartPos = StartPos;
        item.m_EndPos = EndPos;
        item.m_TargerId = targetId;
        item.m_OffDis = offDis;
        item.m_EndCall = endCall;
        item.m_EndCallParam = endCallParam;
        item.m_AttachObj = attachObj;
        item.m_isCheckCanTransport = isCheckCanTransportSearch;
        item.m_CallBack = callback;
        item.AddToWait();
        this.m_Waits.Add(item);
    }
    private void RunSearch()
    {
        ThreadPoolManager.Instance.RunAsync(this.m_AsyncFuncAction);
    }
    private void Find()
    {
        // Reset first so an idle controller reports failure instead of a stale earlier result.
        this.m_TempResult = false;
        if (this.m_RuningData == null)
        {
            return;
        }
        // Runs on the worker thread. The path itself stays inside AsyncProcess until
        // SearchCompleted copies it out on the main thread.
        this.m_TempResult = SearchPathManager.Instance.AsyncProcess.SearchPath(this.m_RuningData.m_StartPos, this.m_RuningData.m_EndPos, this.m_RuningData.m_isCheckCanTransport);
    }
    private void SearchCompleted()
    {
        if (this.m_RuningData != null)
        {
            // The item's lists are filled by ref and the item may be a reused pool node, so they
            // are emptied before anything is copied in.
            this.m_RuningData.m_Path.Clear();
            this.m_RuningData.m_TransportPath.Clear();
            if (this.m_RuningData.State == SearchPathDataState.running)
            {
                if (this.m_TempResult)
                {
                    SearchPathManager.Instance.AsyncProcess.GetFinalPath(ref this.m_RuningData.m_Path);
                    SearchPathManager.Instance.AsyncProcess.GetFinalTransportPath(ref this.m_RuningData.m_TransportPath);
                    // CheckPath is applied to the plain path only when the route uses no transport
                    // points.
                    if (this.m_RuningData.m_TransportPath.Count <= 0)
                    {
                        this.m_RuningData.CheckPath(ref this.m_RuningData.m_Path);
                    }
                }
                // The callback runs on failure too, receiving false and the two lists left empty.
                this.m_RuningData.m_CallBack(this.m_TempResult, this.m_RuningData.m_Path, this.m_RuningData.m_TransportPath, this.m_RuningData);
            }
            // After this the item is back in the pool and can be handed out again. A callback must
            // not keep the item or its lists past the call.
            this.m_RuningData.ResetData();
            this.m_DataPool.RecoverNode(this.m_RuningData);
        }
        // Cleared before CheckNext, so an empty queue leaves the controller idle for the next
        // SearchPath.
        this.m_RuningData = null;
        this.CheckNext();
    }
    private void CheckNext()
    {
        if (this.m_Waits.Count <= 0)
        {
            return;
        }
        // m_RuningData is set before RunSearch, so the worker's Find always sees the item it
        // should search.
        this.m_RuningData = this.m_Waits[0];
        this.m_RuningData.Run();
        this.m_Waits.RemoveAt(0);
        this.RunSearch();
    }
    public void ClearDataPool()
    {
        this.m_DataPool.Clear();
    }
}
