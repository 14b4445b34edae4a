/*
 * Holds one resource load request in a batch: where and what to load, its priority and state, the
 * loaded buffer, and the success and error callbacks with their parameter.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using Memory;
using Action;

public class ResloadBatchData
{
    public string abmRootPath = string.Empty;
    public string bundleName = string.Empty;
    public string subName = string.Empty;
    public System.Type resType = null;
    public int priority = -1;

    public MemoryBuffer buff = null;
    public bool isLoaded = false;
    public ResloadBatchDataState state = ResloadBatchDataState.none;
    public ResloadBatchDataSuccess onSucc = null;
    public ResloadBatchDataError onErr = null;
    public object callbackP = null;
    public bool isLoadFromNytes = false;

    /// <summary>
    /// Returns every field to its initial value, with priority -1 and state none, so the record can
    /// be reused.
    /// </summary>
    public void Clear()
    {
        state = ResloadBatchDataState.none;
        abmRootPath = string.Empty;
        bundleName = string.Empty;
        subName = string.Empty;
        resType = null;
        priority = -1;
        abmRootPath = string.Empty;

        buff = null;
        isLoaded = false;
        onSucc = null;
        onErr = null;
        callbackP = null;
        isLoadFromNytes = false;
    }
}
