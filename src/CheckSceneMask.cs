/*
 * Fades out objects on the "Hide" layer that stand between this object and the main camera, and
 * fades them back in once they no longer do. When the object moves, LateUpdate casts rays toward
 * the camera from four points around it. Objects that are hit switch to a fading blend mode and
 * join the in-set, and everything previously in the in-set moves to the out-set. Each frame,
 * objects in the in-set lose alpha and objects in the out-set regain it until the alpha call
 * returns false, at which point their material is reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CheckSceneMask : MonoBehaviour
{
    protected int m_iCheckLayer;
    protected bool CanReset;  //是否能够设置回正常值
    protected const int m_iCheckRadio = 5;
    protected HashSet<GameObject> m_InGameObject = new HashSet<GameObject>();
    protected HashSet<GameObject> m_OutGameObject = new HashSet<GameObject>();
    protected List<GameObject> m_Removes = new List<GameObject>();
    protected List<GameObject> m_RecordGameObject = new List<GameObject>();
    protected Vector3 m_vOldPos = Vector3.zero;
    protected Vector3 vCheckPos = Vector3.zero;
    /// <summary>
    /// Four probe offsets at the corners of a 10-by-10 square on the XZ plane; at position (10, 0,
    /// 10) the rays start at (15,0,15), (15,0,5), (5,0,15) and (5,0,5).
    /// </summary>
    protected Vector3[] CheckVecs = new Vector3[] { new Vector3(m_iCheckRadio, 0, m_iCheckRadio), new Vector3(m_iCheckRadio, 0, -m_iCheckRadio), new Vector3(-m_iCheckRadio, 0, m_iCheckRadio), new Vector3(-m_iCheckRadio, 0, -m_iCheckRadio) };

    protected void Start()
    {
        int nLayer = LayerMask.NameToLayer("Hide");
        m_iCheckLayer = 1 << nLayer;
    }

    protected void TryChangeMaterial(GameObject go)
    {
        // Records each object once, so its blend mode is switched (and its material saved for
        // ResetMaterial) only on the first hit; later hits just keep it in the fading-out set.
        if (m_RecordGameObject.Contains(go))
        {
            return;
        }
        m_RecordGameObject.Add(go);
        StandardMaterialController.Instance.SetGameObjectBlendMode(go, StandardMaterialBlendMode.FadeMinus, true);
    }

    protected void ResetMaterial(GameObject go)
    {
        if (!m_RecordGameObject.Contains(go))
        {
            return;
        }
        m_RecordGameObject.Remove(go);
        StandardMaterialController.Instance.ResetGameObjectMaterial(go);
    }

    protected bool ChangeAlpha(GameObject go, float rate)
    {
        if (!m_RecordGameObject.Contains(go))
        {
            return false;
        }
        return StandardMaterialController.Instance.SetGameObjectAlphaRate(go, rate);
    }

    protected void CheckHit(ref Vector3 CheckPos)
    {
        Vector3 dir = Camera.main.transform.position - CheckPos;
        // The ray length equals the distance to the camera, so objects beyond the camera are not
        // hit.
        var hits = Physics.RaycastAll(CheckPos, dir, dir.magnitude, m_iCheckLayer);
        if (hits != null)
        {
            for (int i = 0; i < hits.Length; ++i)
            {
                var go = hits[i].transform.gameObject;
                TryChangeMaterial(go);
                m_OutGameObject.Remove(go);
                m_InGameObject.Add(go);
            }
        }
    }

    protected void LateUpdate()
    {
        if (this.gameObject == null)
        {
            return;
        }
        if (Camera.main == null)
            return;

        if (m_vOldPos != gameObject.transform.position)
        {
            m_vOldPos = gameObject.transform.position;
            // Until the probes run, every hidden object is assumed clear; a new hit moves it from
            // the out-set back to the in-set, so only objects that are no longer hit start fading
            // back in.
            m_OutGameObject.UnionWith(m_InGameObject);
            m_InGameObject.Clear();
            for (int i = 0; i < CheckVecs.Length; ++i)
            {
                vCheckPos = gameObject.transform.position + CheckVecs[i];
                CheckHit(ref vCheckPos);
            }
        }

        foreach (var go in m_InGameObject)
        {
            ChangeAlpha(go, -Time.deltaTime);
        }

        foreach (var go in m_OutGameObject)
        {
            if (!ChangeAlpha(go, Time.deltaTime))
            {
                // Removal is deferred to m_Removes because the out-set cannot be changed while it
                // is being enumerated.
                m_Removes.Add(go);
            }
        }

        for (int i = 0; i < m_Removes.Count; i++)
        {
            ResetMaterial(m_Removes[i]);
            m_OutGameObject.Remove(m_Removes[i]);
        }
        m_Removes.Clear();
    }
}
