/*
 * Pooled holders for one quad each: DrawerData pairs a SpriteData with four corner positions, and
 * DrawerItem pairs four positions with four atlas UVs, which UDrawer turns into two triangles.
 * Each class takes instances from its own static ObjPool through GetItem and hands them back
 * through RecoverItem. ResetData zeroes an instance but keeps its arrays for the next use, while
 * GiveUp drops the arrays.
 */
using UnityEngine;
using UI.UIRes;
using UI.UICtrl.ObjPool;

namespace UI.UGUI
{
    public class DrawerData : IRecyclable
    {
        public SpriteData spriteData;

        public static DrawerData GetItem()
        {
            return m_pool.GetObj();
        }

        public static void RecoverItem(DrawerData data)
        {
            m_pool.RecycleObj(data);
        }

        /// <summary>
        /// Fixed four-slot array that SetData overwrites in place; pt4Pos returns this same array,
        /// so writes made through it change the instance.
        /// </summary>
        protected Vector2[] m_pt4Pos = new Vector2[] { Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero };

        public DrawerData()
        {

        }

        public virtual Vector2[] pt4Pos
        {
            get { return m_pt4Pos; }
        }

        /// <summary>
        /// Returns this so a pooled instance can be taken and filled in one expression, as in
        /// DrawerData.GetItem().SetData(sd, a, b, c, d).
        /// </summary>
        public virtual DrawerData SetData(SpriteData sd, Vector2 pos1, Vector2 pos2, Vector2 pos3, Vector2 pos4)
        {
            spriteData = sd;
            m_pt4Pos[0] = pos1;
            m_pt4Pos[1] = pos2;
            m_pt4Pos[2] = pos3;
            m_pt4Pos[3] = pos4;
            return this;
        }

        public virtual void ResetData()
        {
            spriteData = null;
            m_pt4Pos[0] = Vector2.zero;
            m_pt4Pos[1] = Vector2.zero;
            m_pt4Pos[2] = Vector2.zero;
            m_pt4Pos[3] = Vector2.zero;
        }

        /// <summary>
        /// Nulls the references instead of zeroing the entries as ResetData does, so the arrays are
        /// not kept for another use.
        /// </summary>
        public virtual void GiveUp()
        {
            spriteData = null;
            m_pt4Pos = null;
        }

        /// <summary>
        /// Static initializers run in textual order, so the pool below is built with 1000, and
        /// assigning m_MaxCount later does not rebuild that pool.
        /// </summary>
        protected static int m_MaxCount = 1000;
        protected static ObjPool<DrawerData> m_pool = new ObjPool<DrawerData>(m_MaxCount);
    }

    /// <summary>
    /// item data for drawing on 4 vertices
    /// </summary>
    public class DrawerItem : IRecyclable
    {
        public static DrawerItem GetItem()
        {
            return m_pool.GetObj();
        }

        public static void RecoverItem(DrawerItem item)
        {
            m_pool.RecycleObj(item);
        }

        protected Vector2[] m_uvInAtlas = new Vector2[] { Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero };
        protected Vector2[] m_pt4Pos = new Vector2[] { Vector2.zero, Vector2.zero, Vector2.zero, Vector2.zero };

        public DrawerItem()
        {

        }

        public virtual void ResetData()
        {
            for (int i = 0; i < m_pt4Pos.Length; i++)
            {
                m_uvInAtlas[i] = Vector2.zero;
                m_pt4Pos[i] = Vector2.zero;
            }
        }

        public virtual void GiveUp()
        {
            m_uvInAtlas = null;
            m_pt4Pos = null;
        }

        public virtual Vector2[] uvInAtlas
        {
            get { return m_uvInAtlas; }
        }

        /// <summary>
        /// Expands a rectangle (x, y, z, w) into corner UVs in the order (x,y), (x,w), (z,w),
        /// (z,y): (0, 0, 0.5, 0.25) gives (0,0), (0,0.25), (0.5,0.25), (0.5,0). Each store copies
        /// the shared scratch Vector2, so reusing it for the next corner leaves earlier entries
        /// intact.
        /// </summary>
        public virtual void SetUV(Vector4 uvV4)
        {
            UIUtil.tV2.Set(uvV4.x, uvV4.y);
            m_uvInAtlas[0] = UIUtil.tV2;
            UIUtil.tV2.Set(uvV4.x, uvV4.w);
            m_uvInAtlas[1] = UIUtil.tV2;
            UIUtil.tV2.Set(uvV4.z, uvV4.w);
            m_uvInAtlas[2] = UIUtil.tV2;
            UIUtil.tV2.Set(uvV4.z, uvV4.y);
            m_uvInAtlas[3] = UIUtil.tV2;
        }

        /// <summary>
        /// vertices 's position in local space
        /// </summary>
        public virtual Vector2[] pt4Pos
        {
            get { return m_pt4Pos; }
        }

        /// <summary>
        /// Reads four consecutive entries from startIndex, so both lists need at least startIndex +
        /// 4 elements; startIndex 4 takes entries 4 to 7. Only positions are shifted by offPos, and
        /// UVs are copied as given.
        /// </summary>
        public virtual void SetData(Vector2[] uvList, Vector2[] posList, Vector2 offPos, int startIndex = 0)
        {
            for (int i = 0; i < 4; i++)
            {
                m_pt4Pos[i] = posList[i + startIndex] + offPos;
                m_uvInAtlas[i] = uvList[i + startIndex];
            }
        }

        public virtual void SetData(Vector4 uvVct4, Vector2 pos1, Vector2 pos2, Vector2 pos3, Vector2 pos4)
        {
            SetUV(uvVct4);
            m_pt4Pos[0] = pos1;
            m_pt4Pos[1] = pos2;
            m_pt4Pos[2] = pos3;
            m_pt4Pos[3] = pos4;
        }

        /// <summary>
        /// Public, but the pool below was built from it during static initialization, so changing
        /// it afterwards has no effect on that pool.
        /// </summary>
        public static int m_MaxCount = 1000;
        protected static ObjPool<DrawerItem> m_pool = new ObjPool<DrawerItem>(m_MaxCount);
    }
}
