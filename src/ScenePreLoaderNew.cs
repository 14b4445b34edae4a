/*
 * Keeps two preload tables, a global one and one for the current scene, parsed from tab-separated
 * text, and registers their entries with AsynLoadMonoPool as not-wait requests or as resources to
 * unload. Replacing a table first undoes the registrations of its old entries and releases their
 * bundles. GetPreloadList turns the tables into names to preload plus their dependencies, filtered
 * by the local player's race. While preloading is closed, new tables are not parsed and
 * CheckPreload empties both tables and unloads their race-matching preloaded bundles.
 */
using UnityEngine;
using UnityEngine.UI;
using ResourceLoad;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MonoDispatch;

public class ScenePreLoaderNew : CoreSingleton<ScenePreLoaderNew>
{
    private enum EUnloadType
    {
        AnyTime = 1,  //任意
        ChangeScene = 2, //切换场景;
        Nerver = 3, //从不;
    }

    private enum EPreLoadType
    {
        NoPreload = 1,//无预载
        NoPreloadAndNoWait = 2,//无预载并且不等待加载;
        Preload = 3, //预载
    }

    //预载的信息
    private class PreloadData
    {
        public string name = null;
        public int unloadType = 0;
        public int preloadType = 0;
        public int memoryLevel = 0;
        /// <summary>
        /// 0 means the entry applies to every race; any other value must equal the local player's
        /// race.
        /// </summary>
        public int race = 0; // 阵营;
    }
    /// <summary>
    /// While set, ParserGlobal and ParserScene keep their old tables and CheckPreload releases the
    /// preloads.
    /// </summary>
    protected bool isClosePreload;
    private List<PreloadData> globalList = new List<PreloadData>();
    private List<PreloadData> nowSceneList = new List<PreloadData>();
    /// <summary>
    /// Scratch list that lets CheckPreload unload each name only once.
    /// </summary>
    private List<string> m_CheckUnloadList = new List<string>(); // 用于比对;
    public void ParserGlobal(string text)
    {
        if (isClosePreload)
            return;
        // Old entries are unregistered and released before the list is refilled.
        ClearLoadList(globalList);
        globalList.Clear();
        Parser(text, globalList);
    }
    public void ParserScene(string text)
    {
        if (isClosePreload)
            return;
        ClearLoadList(nowSceneList);
        nowSceneList.Clear();
        Parser(text, nowSceneList);
    }
    /// <summary>
    /// Reverses what Parser registered for each entry: Preload and NoPreloadAndNoWait entries leave
    /// the not-wait set, ChangeScene and Nerver entries leave the unload set, and the bundle is
    /// unloaded for Preload entries or for either of those unload types.
    /// </summary>
    private void ClearLoadList(List<PreloadData> list)
    {
        if (list.Count == 0)
            return;
        for (int i = 0; i < list.Count; ++i)
        {
            bool bload = false;
            if (list[i].preloadType == (int)EPreLoadType.Preload)
            {
                bload = true;
                CoreSingleton<AsynLoadMonoPool>.Instance.Data.RemoveNotWaitRequest(list[i].name);
            }
            else if (list[i].preloadType == (int)EPreLoadType.NoPreloadAndNoWait)
            {
                CoreSingleton<AsynLoadMonoPool>.Instance.Data.RemoveNotWaitRequest(list[i].name);
            }

            if (list[i].unloadType == (int)EUnloadType.ChangeScene || list[i].unloadType == (int)EUnloadType.Nerver)
            {
                CoreSingleton<AsynLoadMonoPool>.Instance.Data.RemoveUnloadResource(list[i].name);
                bload = true;
            }

            if (bload)
            {
                AsyncLoadInterface.Instance.UnLoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, list[i].name);
            }
        }
    }
    private void Parser(string text, List<PreloadData> list)
    {
        // Rows are split on CRLF only and columns on tabs, in the order name, unloadType,
        // preloadType, memoryLevel, race; e.g. "a\t2\t3\t0\t1" gives unloadType ChangeScene,
        // preloadType Preload and race 1.
        string[] lineStrs = Regex.Split(text, "\r\n", RegexOptions.None);
        if (lineStrs.Length == 0)
            return;
        for (int i = 0; i < lineStrs.Length; ++i)
        {
            string line = lineStrs[i];
            string[] strs = line.Split('\t');
            if (strs.Length == 0)
                continue;
            PreloadData data = new PreloadData();
            try
            {
                data.name = strs[0];
                if (strs.Length > 1)
                {
                    data.unloadType = int.Parse(strs[1]);
                }
                if (strs.Length > 2)
                {
                    data.preloadType = int.Parse(strs[2]);
                }
                if (strs.Length > 3)
                {
                    data.memoryLevel = int.Parse(strs[3]);
                }
                if (strs.Length > 4) {
                    data.race = int.Parse(strs[4]); // 阵营;
                }
            }
            catch (Exception)
            {
                LogSystem.Instance.LogError("解析预加载表格失败.");
            }
            list.Add(data);

            // list[i] is the row just added, because both callers empty the list before parsing.
            if (list[i].preloadType == (int)EPreLoadType.Preload || list[i].preloadType == (int)EPreLoadType.NoPreloadAndNoWait)
            {
                CoreSingleton<AsynLoadMonoPool>.Instance.Data.AddNotWaitRequest(list[i].name);
            }

            if (list[i].unloadType == (int)EUnloadType.ChangeScene || list[i].unloadType == (int)EUnloadType.Nerver)
            {
                CoreSingleton<AsynLoadMonoPool>.Instance.Data.AddUnloadResource(list[i].name);
            }
        }
    }
    /// <summary>
    /// Returns only Preload rows, and global rows only when isFirst is true. Names already in
    /// ltNames are skipped, and for each name added its dependencies are appended to ltDepends when
    /// that list is not null. PlayerObject.LocalPlayer is read only for rows with a nonzero race.
    /// </summary>
    public void GetPreloadList(List<string> ltNames, List<string> ltDepends, bool isFirst)
    {
        if (isFirst) // 第一次进场景才需要 预加载的;
        {
            for (int i = 0; i < globalList.Count; ++i)
            {
                if (globalList[i].preloadType == (int)EPreLoadType.Preload)
                {
                    if (globalList[i].race == 0 || globalList[i].race == PlayerObject.LocalPlayer.Race)
                    {
                        if (!ltNames.Contains(globalList[i].name))
                        {
                            ltNames.Add(globalList[i].name);
                            if (ltDepends != null)
                            {
                                ResLoadManifest.GetAllDepends(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, globalList[i].name, ltDepends, true);
                            }
                        }
                    }
                }
            }
        }

        for (int i = 0; i < nowSceneList.Count; ++i)
        {
            if (nowSceneList[i].preloadType == (int)EPreLoadType.Preload)
            {
                if (nowSceneList[i].race == 0 || nowSceneList[i].race == PlayerObject.LocalPlayer.Race) // 判断阵营;
                {
                    if (!ltNames.Contains(nowSceneList[i].name))
                    {
                        ltNames.Add(nowSceneList[i].name);
                        if (ltDepends != null)
                        {
                            ResLoadManifest.GetAllDepends(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, nowSceneList[i].name, ltDepends, true);
                        }
                    }
                }
            }
        }
    }
    public void ClosePreload()
    {
        LogSystem.Instance.Log("关闭预加载");
        isClosePreload = true;
        // The release runs at once only when no scene jump is in progress; otherwise CheckPreload
        // is not called here.
        if (!CoreSingleton<SceneLoadManager>.Instance.isJumpScene())
        {
            CheckPreload();
        }
    }
    public void OpenPreload()
    {
        isClosePreload = false;
    }
    /// <summary>
    /// Does nothing while preloading is open. When closed, it clears the unload registry, gathers
    /// distinct race-matching Preload names from both tables, empties the tables and unloads each
    /// gathered name once.
    /// </summary>
    public void CheckPreload()
    {
        if (isClosePreload)
        {
            m_CheckUnloadList.Clear();
            CoreSingleton<AsynLoadMonoPool>.Instance.Data.ClearUnloadResource();
            for (int i = 0; i < globalList.Count; ++i)
            {
                if (globalList[i].preloadType == (int)EPreLoadType.Preload)
                {
                    if (globalList[i].race == 0 || globalList[i].race == PlayerObject.LocalPlayer.Race) // 判断阵营;
                    {
                        if (!m_CheckUnloadList.Contains(globalList[i].name))
                        {
                            m_CheckUnloadList.Add(globalList[i].name);
                        }
                    }
                }
            }
            globalList.Clear();
            for (int i = 0; i < nowSceneList.Count; ++i)
            {
                if (nowSceneList[i].preloadType == (int)EPreLoadType.Preload)
                {
                    if (nowSceneList[i].race == 0 || nowSceneList[i].race == PlayerObject.LocalPlayer.Race) // 判断阵营;
                    {
                        if (!m_CheckUnloadList.Contains(nowSceneList[i].name))
                        {
                            m_CheckUnloadList.Add(nowSceneList[i].name);
                        }
                    }
                }
            }
            nowSceneList.Clear();
            for (int i = 0; i < m_CheckUnloadList.Count; ++i)
            {
                AsyncLoadInterface.Instance.UnLoadResource(ResLoadManifest.SCENE_ASSETBUNDLE_ROOT, m_CheckUnloadList[i]);
            }
            m_CheckUnloadList.Clear();
        }
    }
    public void ResourceLoaded(string name)
    {

    }
}
