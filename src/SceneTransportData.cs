/*
 * Builds the list of transport and blink points, each holding a scene ID with a start and end
 * position, from two data tables the first time a RequestEnterGame message arrives. Init registers
 * the handler. The handler reads both tables row by row, parses each "x,y,z" position string,
 * appends the results to the shared list and then unregisters itself. Jump-point rows come before
 * slip-point rows in the list, and rows that do not cast to the expected data type are skipped.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 场景传送和闪现数据类
/// </summary>
public class SceneTransportData
{
    /// <summary>
    /// Filled only by OnRequestEnterGame. Nothing here clears it, and TransportDataDataList returns
    /// this same list object.
    /// </summary>
    List<SceneTransportItemData> m_TransportDataDataList = new List<SceneTransportItemData>();

    public SceneTransportData()
    {
    }

    /// <summary>
    /// 场景传送和闪现数据类单例实例
    /// </summary>
    private static SceneTransportData s_instance = null;
    /// <summary>
    /// 场景传送和闪现数据类单例实例
    /// </summary>
    public static SceneTransportData Instance
    {
        get 
        {
            // Lazily creates the single instance on first access, so Init runs on whichever object
            // Instance first returned.
            if (s_instance == null)
            {
                s_instance = new SceneTransportData();
            }
            return s_instance;
        }
    }

    /// <summary>
    /// 获得场景传送和闪现数据链表
    /// </summary>
    public List<SceneTransportItemData> TransportDataDataList
    {
        get { return this.m_TransportDataDataList; }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Loading waits for the RequestEnterGame message, not for Init, so the list stays empty
        // until that message is sent.
        LogicalMessageNotify.Instance.AddNotify(ELogicalMessageType.RequestEnterGame, this.OnRequestEnterGame, null);
    }

    /// <summary>
    /// 请求进入场景
    /// </summary>
    private void OnRequestEnterGame(object value, object attachParam)
    {
        int i = 0;
        // The row count comes from the table layer; a count of zero skips the loop and adds no
        // jump points.
        int iCount = CoreSingleton<TableCallLua>.Instance.GetDataTableCount(EDatableType.JumpPointTrriger);

        JumpPointTrrigerData jumpData = null;
        SceneTransportItemData itemData = null;
        string[] strs;
        Vector3 vStart = Vector3.zero;
        Vector3 vEnd = Vector3.zero;
        for (i = 0; i < iCount; ++i)
        {//传送点
            // The "as" cast turns a row of another type into null, and the null check that follows
            // skips it.
            jumpData = CoreSingleton<TableCallLua>.Instance.GetEntryByIndexCS(EDatableType.JumpPointTrriger, i) as JumpPointTrrigerData;

            if (jumpData != null)
            {
                itemData = new SceneTransportItemData();

                itemData.SceneID = jumpData.sceneID;
                
                // The string is split on commas and the first three parts become x, y and z,
                // parsed with the invariant culture so '.' is always the decimal point; for
                // example "1.5,0,-3" becomes (1.5, 0, -3).
                strs = jumpData.startPoint.Split(',');
                itemData.StartPos = new Vector3(System.Convert.ToSingle(strs[0], System.Globalization.CultureInfo.InvariantCulture), System.Convert.ToSingle(strs[1], System.Globalization.CultureInfo.InvariantCulture), System.Convert.ToSingle(strs[2], System.Globalization.CultureInfo.InvariantCulture));

                strs = jumpData.endPoint.Split(',');
                itemData.EndPos = new Vector3(System.Convert.ToSingle(strs[0], System.Globalization.CultureInfo.InvariantCulture), System.Convert.ToSingle(strs[1], System.Globalization.CultureInfo.InvariantCulture), System.Convert.ToSingle(strs[2], System.Globalization.CultureInfo.InvariantCulture)); 
                
                m_TransportDataDataList.Add(itemData);
            }
        }

        // The same counter and item variables are reused for the slip-point table.
        iCount = CoreSingleton<TableCallLua>.Instance.GetDataTableCount(EDatableType.SlipPointTrriger);
        for (i = 0; i < iCount; ++i)
        {//闪现点
            SlipPointTrrigerData jumpSlipData = CoreSingleton<TableCallLua>.Instance.GetEntryByIndexCS(EDatableType.SlipPointTrriger, i) as SlipPointTrrigerData;

            if (jumpSlipData != null)
            {
                itemData = new SceneTransportItemData();

                itemData.SceneID = jumpSlipData.sceneID;

                strs = jumpSlipData.startLandPos.Split(',');
                itemData.StartPos = new Vector3(System.Convert.ToSingle(strs[0], System.Globalization.CultureInfo.InvariantCulture), System.Convert.ToSingle(strs[1], System.Globalization.CultureInfo.InvariantCulture), System.Convert.ToSingle(strs[2], System.Globalization.CultureInfo.InvariantCulture));
             
                strs = jumpSlipData.landPos.Split(',');
                itemData.EndPos = new Vector3(System.Convert.ToSingle(strs[0], System.Globalization.CultureInfo.InvariantCulture), System.Convert.ToSingle(strs[1], System.Globalization.CultureInfo.InvariantCulture), System.Convert.ToSingle(strs[2], System.Globalization.CultureInfo.InvariantCulture)); 

                m_TransportDataDataList.Add(itemData);
            }
        }

        // Unregistering after one run means later RequestEnterGame messages do not append the same
        // points a second time.
        LogicalMessageNotify.Instance.RemoveNotify(ELogicalMessageType.RequestEnterGame, this.OnRequestEnterGame);
    }
}
