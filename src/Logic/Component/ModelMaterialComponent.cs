/*
 * Keeps per-renderer material snapshots of a ModelObject's main body so that named extra materials
 * can be layered around the original ones and the originals restored later. On "MainBodyAttached"
 * it records the shared and instanced materials of each MeshRenderer and SkinnedMeshRenderer.
 * AddMaterial registers pooled MaterialCtlData entries per renderer, and RefreshMaterials rebuilds
 * each renderer's array as front entries, then originals, then back entries. "MainBodyReplace"
 * puts the shared materials back; "SelfRelease" also destroys the instanced copies and frees the
 * added entries. When IsAddWillRenderSc is set, saving attaches WillRenderObj scripts, whose
 * IsRender flags answer the IsRender queries.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Logic.Component
{
    public class ModelMaterialComponent : ComponentBase
    {
        /// <summary>
        /// Created lazily on the first GetNewComp and shared by every instance; Removed returns
        /// instances here.
        /// </summary>
        private static SimpleObjectPoll<ModelMaterialComponent> s_pool;
        public static ModelMaterialComponent GetNewComp()
        {
            if (s_pool == null)
            {
                s_pool = new SimpleObjectPoll<ModelMaterialComponent>();
            }
            return s_pool.GetNode();
        }

        /// <summary>
        /// Does nothing if the pool was never created.
        /// </summary>
        public static void Recovery(ModelMaterialComponent comp)
        {
            if (s_pool != null)
            {
                s_pool.RecoverNode(comp);
            }
        }

        /// <summary>
        /// Must be true before a snapshot is saved for WillRenderObj tracking to happen;
        /// OnSaveOrignalMatData and OnClearOrignalMatData return early while it is false. Removed
        /// resets it to false.
        /// </summary>
        private bool m_IsAddWillRenderSc = false;
        public bool IsAddWillRenderSc 
        { 
            get
            {
                return m_IsAddWillRenderSc;
            }

            set
            {
                m_IsAddWillRenderSc = value;
            }
        }

        /// <summary>
        /// Set from Owner in Added and nulled in Removed; the save, clear and notify paths
        /// dereference it.
        /// </summary>
        protected Logic.Mono.ModelObject m_mo = null;
        /// <summary>
        /// 自己本体的材质数据
        /// </summary>
        private Dictionary<Renderer, Material[]> m_SelfOrignalMatData = new Dictionary<Renderer, Material[]>();
        /// <summary>
        /// 存储渲染器原始材质数据
        /// </summary>
        private Dictionary<Renderer, Material[]> m_OrignalMatData = new Dictionary<Renderer, Material[]>();
        /// <summary>
        /// 存储渲染器原始共享材质数据
        /// </summary>
        private Dictionary<Renderer, Material[]> m_OrignalSharedMatData = new Dictionary<Renderer, Material[]>();
        /// <summary>
        /// 存储当前添加的材质数据
        /// </summary>
        private Dictionary<Renderer, Dictionary<string, MaterialCtlData>> m_CurAddMatData = new Dictionary<Renderer, Dictionary<string, MaterialCtlData>>();

        /// <summary>
        /// Scratch lists reused by RefreshMaterials and cleared at the start of each renderer, so
        /// no new lists are allocated per refresh.
        /// </summary>
        private List<Material> m_tempFrontMatList = new List<Material>();
        private List<Material> m_tempMatList = new List<Material>();
        private List<Material> m_tempBackMatList = new List<Material>();
        private List<Material> m_tempFinalMatList = new List<Material>();

        /// <summary>
        /// Parallel lists: m_WrScList[i] is the WillRenderObj of m_RenderList[i], so every add and
        /// remove must touch both at the same index.
        /// </summary>
        private List<Renderer> m_RenderList = new List<Renderer>();
        private List<WillRenderObj> m_WrScList = new List<WillRenderObj>();

        /// <summary>
        /// Stays true until the first OnSaveOrignalMatData after construction or Removed. Only that
        /// first call may use the single cached pair m_Render/m_WrSc.
        /// </summary>
        private bool m_FirstSetRender = true;
        Renderer m_Render = null;
        WillRenderObj m_WrSc = null;

        /// <summary>
        /// The delegates are built once so that the same objects are passed to AddNotify in Added
        /// and to RemoveNotify in Removed.
        /// </summary>
        public ModelMaterialComponent()
        {
            m_OnMainBodyReplace = new LogicalMessageNotifyCallback(OnMainBodyReplace);
            m_OnSelfRelease = new LogicalMessageNotifyCallback(OnSelfRelease);
            m_OnMainBodyAttached = new LogicalMessageNotifyCallback(OnMainBodyAttached);
        }

        public override void Added()
        {
            m_mo = Owner as Logic.Mono.ModelObject;

            m_mo.AddNotify("MainBodyReplace", m_OnMainBodyReplace);
            m_mo.AddNotify("SelfRelease", m_OnSelfRelease);
            m_mo.AddNotify("MainBodyAttached", m_OnMainBodyAttached);
        }

        private LogicalMessageNotifyCallback m_OnMainBodyReplace;
        private LogicalMessageNotifyCallback m_OnSelfRelease;
        private LogicalMessageNotifyCallback m_OnMainBodyAttached;

        /// <summary>
        /// Snapshots the new main body's materials each time one is attached.
        /// </summary>
        void OnMainBodyAttached(object value, object attachParam)
        {
            SaveOrignalMatData();
        }

        /// <summary>
        /// Shared materials are put back first, then the instanced copies are destroyed and the
        /// added entries freed.
        /// </summary>
        private void OnSelfRelease(object value, object attachParam)
        {
            RecoverSelfMaterial();
            ClearObjectMatData();
        }

        private void OnMainBodyReplace(object value, object attachParam)
        {
            RecoverSelfMaterial();
        }

        public override void Update()
        {
        }

        /// <summary>
        /// Unsubscribes and resets every field to its constructed state before returning to the
        /// pool, so a reused instance starts empty.
        /// </summary>
        public override void Removed()
        {
            m_mo.RemoveNotify("MainBodyReplace", m_OnMainBodyReplace);
            m_mo.RemoveNotify("SelfRelease", m_OnSelfRelease);
            m_mo.RemoveNotify("MainBodyAttached", m_OnMainBodyAttached);

            m_mo = null;
            m_IsAddWillRenderSc = false;
            m_OrignalSharedMatData.Clear();
            m_SelfOrignalMatData.Clear();
            m_OrignalMatData.Clear();
            m_CurAddMatData.Clear();
            m_RenderList.Clear();
            m_WrScList.Clear();
            m_FirstSetRender = true;
            m_Render = null;
            m_WrSc = null;

            Recovery(this);
        }

        /// <summary>
        /// These getters return the live dictionaries, so callers that change them change this
        /// component's state.
        /// </summary>
        public Dictionary<Renderer, Material[]> SelfOrignalMatData 
        {
            get 
            {
                return m_SelfOrignalMatData;
            }
        }

        public Dictionary<Renderer, Material[]> OrignalMatData
        {
            get
            {
                return m_OrignalMatData;
            }
        }

        public Dictionary<Renderer, Material[]> OrignalSharedMatData
        {
            get
            {
                return m_OrignalSharedMatData;
            }
        }

        public Dictionary<Renderer, Dictionary<string, MaterialCtlData>> CurAddMatData
        {
            get{
                return m_CurAddMatData;
            }
        }

        /// <summary>
        /// 保存原始材质数据
        /// </summary>
        private void SaveOrignalMatData()
        {
            // Nothing is recorded until a main body exists.
            if (m_mo.MainBody == null)
            {
                return;
            }

            Renderer[] renders = m_mo.MainBody.GetComponentsInChildren<Renderer>();
            Material[] mats = null;
            Material[] newMats = null;
            for (int i = 0; i < renders.Length; i++)
            {
                // Only mesh and skinned mesh renderers are snapshotted. All renderers are still
                // passed on to the notification and to the WillRenderObj bookkeeping.
                if(renders[i] is MeshRenderer || renders[i] is SkinnedMeshRenderer)
                {
                    mats = renders[i].sharedMaterials;
                    m_OrignalSharedMatData[renders[i]] = mats;
                    // In Unity, reading materials gives the renderer its own instantiated copies.
                    // The same array is stored in m_OrignalMatData, where RefreshMaterials builds
                    // on it, and in m_SelfOrignalMatData, which ClearOrignalMatData destroys. An
                    // existing entry for the renderer is overwritten.
                    newMats = renders[i].materials;
                    m_OrignalMatData[renders[i]] = newMats;
                    m_SelfOrignalMatData[renders[i]] = newMats;
                }
            }
            m_mo.Notify("SaveOrignalMatData", LogicNotifyData.G(renders));
            OnSaveOrignalMatData(renders);
        }

        /// <summary>
        /// 保存原始材质数据
        /// </summary>
        public void SaveOrignalMatData(GameObject go)
        {
            // For an extra object, only the instanced materials go into m_OrignalMatData.
            // RefreshMaterials can then build on them, while RecoverSelfMaterial and the destroy
            // pass in ClearOrignalMatData leave them alone.
            if (go == null)
            {
                return;
            }

            Renderer[] renders = go.GetComponentsInChildren<Renderer>();
            Material[] mats = null;
            for (int i = 0; i < renders.Length; i++)
            {
                if (renders[i] is MeshRenderer || renders[i] is SkinnedMeshRenderer)
                {
                    mats = renders[i].materials;//存储非物体 共享材质
                    m_OrignalMatData[renders[i]] = mats;
                }
            }
            m_mo.Notify("SaveOrignalMatData", LogicNotifyData.G(renders));
            OnSaveOrignalMatData(renders);
        }

        /// <summary>
        /// 恢复自身模型材质
        /// </summary>
        public void RecoverSelfMaterial()
        {
            // Writes the shared-material snapshot back onto each renderer. Destroyed renderers
            // compare equal to null through Unity's overloaded operator and are skipped.
            if (m_mo == null || m_mo.MainBody == null)
            {
                return;
            }

            foreach (var item in m_OrignalSharedMatData)
            {
                if (item.Key == null)
                {
                    continue;
                }
                item.Key.sharedMaterials = item.Value;
            }
            // Listeners receive this component as the notify value.
            m_mo.Notify("RecoverSelfMaterial", this);
        }

        /// <summary>
        /// 清除原始材质
        /// </summary>
        private void ClearOrignalMatData()
        {
            // Destroys every instanced copy taken from the main body, then empties the self and
            // general snapshot maps. m_OrignalSharedMatData is kept. The null passed to
            // OnClearOrignalMatData drops all WillRenderObj tracking.
            Material[] mats = null;
            foreach (var item in m_SelfOrignalMatData)
            {
                mats = item.Value;
                if (mats != null)
                {
                    for (int i = 0; i < mats.Length; i++)
                    {
                        if (mats[i] != null)
                        {
                            UnityEngine.Object.DestroyImmediate(mats[i]);
                        }
                    }
                }
            }
            m_SelfOrignalMatData.Clear();
            m_OrignalMatData.Clear();
            m_mo.Notify("ClearOrignalMatData", null);
            OnClearOrignalMatData(null);
        }

        /// <summary>
        /// 清除原始材质
        /// </summary>
        public void ClearOrignalMatData(GameObject go)
        {
            // Removes only the snapshots of renderers under go and does not destroy their
            // materials. Only those renderers are dropped from WillRenderObj tracking.
            if (go == null)
            {
                return;
            }

            Renderer[] renders = go.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < renders.Length; i++)
            {
                if (m_OrignalMatData.ContainsKey(renders[i]))
                {
                    m_OrignalMatData.Remove(renders[i]);
                }
            }
            m_mo.Notify("ClearOrignalMatData", LogicNotifyData.G(renders));
            OnClearOrignalMatData(renders);
        }

        /// <summary>
        /// 清除当前材质数据
        /// </summary>
        public void ClearCurMatData()
        {
            // Each entry is freed and returned to the MaterialCtlData pool before the dictionaries
            // are emptied.
            foreach (var item in m_CurAddMatData)
            {
                foreach (var matItem in item.Value)
                {
                    matItem.Value.Free();
                    MaterialCtlData.Recovery(matItem.Value);
                }
                item.Value.Clear();
            }
            m_CurAddMatData.Clear();
        }

        /// <summary>
        /// 清除当前材质数据
        /// </summary>
        public void ClearCurMatData(GameObject go)
        {
            // For each renderer under go, frees its added entries but leaves the renderer key
            // mapped to an empty dictionary. It then drops the renderer's original snapshot, so
            // RefreshMaterials no longer rewrites that renderer.
            if (go == null)
            {
                return;
            }

            Renderer[] renders = go.GetComponentsInChildren<Renderer>();
            Dictionary<string, MaterialCtlData> dic = null;
            Material[] orignalMats = null;
            for (int i = 0; i < renders.Length; i++)
            {
                if (m_CurAddMatData.TryGetValue(renders[i], out dic))
                {
                    dic = m_CurAddMatData[renders[i]];
                    foreach (var item in dic)
                    {
                        item.Value.Free();
                        MaterialCtlData.Recovery(item.Value);
                    }
                    dic.Clear();
                }

                // A snapshot stored with a null array is left in place.
                if (m_OrignalMatData.TryGetValue(renders[i], out orignalMats) && orignalMats != null)
                {
                    m_OrignalMatData.Remove(renders[i]);
                }
            }
        }

        /// <summary>
        /// 清除对象材质部分
        /// </summary>
        public void ClearObjectMatData()
        {
            ClearOrignalMatData();
            ClearCurMatData();
        }

        /// <summary>
        /// 添加材质
        /// </summary>
        public MaterialCtlData AddMaterial(Renderer r, string name, Material m, bool isFront = false)
        {
            // Returns null on any missing argument. Entries are keyed by renderer, then by name.
            // Repeating a name reuses the entry and only replaces m_mat: AddMaterial(r,"x",a,true)
            // followed by AddMaterial(r,"x",b,false) leaves a single front entry holding b.
            // Nothing is applied until RefreshMaterials.
            if (r == null || string.IsNullOrEmpty(name) || m == null)
            {
                return null;
            }
            Dictionary<string, MaterialCtlData> dic = null;
            if (!m_CurAddMatData.TryGetValue(r, out dic))
            {
                dic = new Dictionary<string, MaterialCtlData>();
                m_CurAddMatData[r] = dic;
            }
            MaterialCtlData data = null;
            if (!dic.TryGetValue(name, out data))
            {
                data = MaterialCtlData.GetData();
                data.m_mo = m_mo;
                data.m_r = r;
                data.m_go = r.gameObject;
                data.m_name = name;
                data.m_isFront = isFront;
                dic[name] = data;
            }
            data.m_mat = m;
            return data;
        }

        /// <summary>
        /// 删除指定材质
        /// </summary>
        public void RemoveMaterial(Renderer r, string name)
        {
            // Unknown renderers or names are ignored. The entry is freed and pooled, so a caller
            // must not keep using it. The renderer keeps its current materials until
            // RefreshMaterials rebuilds them from the remaining entries.
            if (r == null || string.IsNullOrEmpty(name))
            {
                return;
            }

            Dictionary<string, MaterialCtlData> dic = null;
            if (!m_CurAddMatData.TryGetValue(r, out dic))
            {
                return;
            }

            MaterialCtlData data = null;
            if (!dic.TryGetValue(name, out data))
            {
                return;
            }

            data.Free();
            MaterialCtlData.Recovery(data);
            dic.Remove(name);
        }

        /// <summary>
        /// Removes by the renderer and name stored in the data.
        /// </summary>
        public void RemoveMaterialCtrlData(MaterialCtlData mcd)
        {
            if (mcd == null)
            {
                return;
            }

            RemoveMaterial(mcd.m_r, mcd.m_name);
        }

        /// <summary>
        /// 刷新材质
        /// </summary>
        public void RefreshMaterials()
        {
            // For each renderer with added entries and an original snapshot, the new array is
            // front materials, then originals, then back materials. For example, front [F],
            // originals [O1,O2] and back [B] give [F,O1,O2,B]. Within front or back, the order
            // follows dictionary enumeration. Entries with a null m_mat are skipped. A renderer
            // with an empty entry set gets its originals back.
            if (!(m_CurAddMatData.Count > 0))
                return;

            Material[] finalMats;
            foreach (var item in m_CurAddMatData)
            {
                m_tempFrontMatList.Clear();
                m_tempMatList.Clear();
                m_tempBackMatList.Clear();
                m_tempFinalMatList.Clear();

                foreach (var matItem in item.Value)
                {
                    if (matItem.Value.m_mat != null)
                    {
                        if (matItem.Value.m_isFront)
                        {
                            m_tempFrontMatList.Add(matItem.Value.m_mat);
                        }
                        else
                        {
                            m_tempBackMatList.Add(matItem.Value.m_mat);
                        }
                    }
                }
                if (m_OrignalMatData.TryGetValue(item.Key, out finalMats))
                {
                    // The renderer is fetched again from the key's GameObject, and the write is
                    // skipped when none is found.
                    m_tempRender = (item.Key as UnityEngine.Component).GetComponent<Renderer>();
                    if (m_tempRender != null)
                    {
                        for (tempIndex = 0; tempIndex < finalMats.Length; tempIndex++)
                        {
                            m_tempMatList.Add(finalMats[tempIndex]);
                        }
                        m_tempFinalMatList.AddRange(m_tempFrontMatList);
                        m_tempFinalMatList.AddRange(m_tempMatList);
                        m_tempFinalMatList.AddRange(m_tempBackMatList);
                        m_tempRender.materials = m_tempFinalMatList.ToArray();
                    }
                }
            }
        }

        /// <summary>
        /// Scratch fields used only by RefreshMaterials.
        /// </summary>
        private int tempIndex;
        private Renderer m_tempRender;
        /// <summary>
        /// Tracks WillRenderObj scripts for newly saved renderers, reusing a script that is already
        /// present and adding one otherwise, with IsRender reset to false.
        /// </summary>
        private void OnSaveOrignalMatData(Renderer[] renderers)
        {
            if (!m_IsAddWillRenderSc)
            {
                return;
            }

            if (renderers == null)
            {
                return;
            }

            int length = renderers.Length;

            // A very first save with exactly one renderer goes to the single cache; every other
            // save appends untracked renderers to the parallel lists. For example, a first main
            // body with one renderer fills m_Render, and a later three-renderer object adds three
            // list entries.
            if (length == 1 && m_FirstSetRender)
            {
                m_FirstSetRender = false;
                m_Render = renderers[0];
                m_WrSc = renderers[0].gameObject.GetComponent<WillRenderObj>();
                if (m_WrSc == null)
                {
                    m_WrSc = renderers[0].gameObject.AddComponent<WillRenderObj>();
                }
                m_WrSc.IsRender = false;
            }
            else
            {
                m_FirstSetRender = false;
                WillRenderObj wrSc;
                int temp = -1;
                for (int i = 0; i < renderers.Length; i++)
                {
                    temp = m_RenderList.IndexOf(renderers[i]);
                    if (temp < 0)
                    {
                        wrSc = renderers[i].gameObject.GetComponent<WillRenderObj>();
                        if (wrSc == null)
                        {
                            wrSc = renderers[i].gameObject.AddComponent<WillRenderObj>();
                        }
                        wrSc.IsRender = false;
                        m_RenderList.Add(renderers[i]);
                        m_WrScList.Add(wrSc);
                    }
                }
            }
        }

        /// <summary>
        /// A null array clears all tracking. Otherwise each listed renderer is removed from both
        /// lists at the same index and from the single cache. The WillRenderObj components
        /// themselves stay on their GameObjects.
        /// </summary>
        private void OnClearOrignalMatData(Renderer[] renderers)
        {
            if (!m_IsAddWillRenderSc)
            {
                return;
            }

            if (renderers == null)
            {
                m_RenderList.Clear();
                m_WrScList.Clear();
                m_Render = null;
                m_WrSc = null;
            }
            else
            {
                int temp = -1;
                for (int i = 0; i < renderers.Length; i++)
                {
                    temp = m_RenderList.IndexOf(renderers[i]);
                    if (temp >= 0)
                    {
                        m_RenderList.RemoveAt(temp);
                        m_WrScList.RemoveAt(temp);
                    }

                    if (m_Render == renderers[i])
                    {
                        m_Render = null;
                        m_WrSc = null;
                    }
                }
            }
        }

        public bool IsRender(Renderer r)
        {
            // 先从缓存起来的查找，找不到再从列表里查找 
            if (r == m_Render)
            {
                // The single cached renderer is answered without searching the list.
                return m_WrSc.IsRender;
            }

            int index = -1;
            index = m_RenderList.IndexOf(r);
            // Untracked renderers report false.
            if (index < 0)
            {
                return false;
            }
            WillRenderObj wrSc = m_WrScList[index];
            if (wrSc != null)
            {
                return wrSc.IsRender;
            }
            return false;
        }

        /// <summary>
        /// 这个接口只作为不是很频繁调用的功能使用，会导致遍历列表，多个节点脚本
        /// </summary>
        /// <returns></returns>
        public bool IsRender()
        {
            // When the single cache is set, only it is consulted. Otherwise the result is true if
            // any tracked script reports rendering, and false when none are tracked.
            if (m_WrSc != null)
            {
                return m_WrSc.IsRender;
            }
            for (int i = 0; i < m_WrScList.Count; i++)
            {
                if (m_WrScList[i].IsRender)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Name under which this component is identified.
        /// </summary>
        public static string CompName = "ModelMaterial";
    }

}
