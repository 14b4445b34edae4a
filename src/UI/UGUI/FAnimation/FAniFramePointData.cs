/*
 * Stores one vertex of a frame: a normalised position, a uv coordinate and a separate pivot
 * offset, all serialised with the animation asset.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UI.UIRes;

namespace UI.UGUI.FAnimation
{
    [Serializable]
    /// <summary>
    /// 帧动画某一帧点的数据
    /// </summary>
    public class FAniFramePointData
    {
        /// <summary>
        /// 位置
        /// </summary>
        [SerializeField]
        protected Vector3 m_pos;
        /// <summary>
        /// 独立的锚点偏移量
        /// </summary>
        [SerializeField]
        protected Vector2 m_pivotOff;
        /// <summary>
        /// uv坐标
        /// </summary>
        [SerializeField]
        protected Vector2 m_uv;

        public FAniFramePointData()
        {
            
        }

        /// <summary>
        /// Arguments are given as position, then uv, then pivot offset, and the position's z is
        /// always 0.
        /// </summary>
        public FAniFramePointData(float posX, float posY, float uvx, float uvy, float pOffX, float pOffY)
        {
            m_pos.Set(posX,posY,0);
            m_uv.Set(uvx,uvy);
            m_pivotOff.Set(pOffX,pOffY);
        }

        /// <summary>
        /// 位置
        /// </summary>
        public virtual Vector3 pos
        {
            set {m_pos = value; }
            get {return m_pos; }
        }
        /// <summary>
        /// 独立的锚点偏移量
        /// </summary>
        public Vector2 pivotOff
        {
            set { m_pivotOff = value; }
            get { return m_pivotOff; }
        }
        /// <summary>
        /// uv坐标
        /// </summary>
        public virtual Vector2 uv
        {
            set {m_uv = value; }
            get {return m_uv; }
        }
        
        /// <summary>
        /// All three fields are structs, so assigning them gives the target its own independent
        /// values.
        /// </summary>
        public virtual void CopyTo(FAniFramePointData data)
        {
            if(data==null)
                return;
            data.pos = pos;
            data.pivotOff = pivotOff;
            data.uv = uv;
        }

        public virtual FAniFramePointData Clone()
        {
            // Always returns a base FAniFramePointData, even when called on a subclass.
            FAniFramePointData data = new FAniFramePointData();
            CopyTo(data);
            return data;
        }
    }
}
