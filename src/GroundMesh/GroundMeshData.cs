/*
 * Holds the placement and grid settings for one ground mesh object: position, facing, width,
 * height, offset, segment counts and a resource path. SetData fills these fields in one call and
 * ResetData returns them to empty values. The load flag is only read through IsLoaded, and both
 * methods leave it unset. Two static delegate fields hold callbacks that load and destroy a
 * material for a GroundMeshObject.
 */
using System;
using UnityEngine;

namespace GroundMesh
{
	public class GroundMeshData
	{
        public delegate UnityEngine.Material LoadMaterialFunc(GroundMeshObject fho);
        public delegate void DestoryMaterialFunc(GroundMeshObject fho);

        protected internal Vector3 m_pos;
        protected internal string m_path;
        protected internal float m_width;
        protected internal float m_height;
        protected internal Vector3 m_forward;
        protected internal uint m_segmentX;
        protected internal uint m_segmentY;
        protected internal Vector3 m_offSet;
        protected internal float m_During;


        protected internal bool m_isStatic = true;
        protected internal float m_fBeginTime = 0f;

        protected internal bool m_bIsLoaded = false;
        protected internal bool bCanPool = false;

        public static GroundMeshData.LoadMaterialFunc LoadMaterialRes;
        public static GroundMeshData.DestoryMaterialFunc DestoryMaterialRes;

        public static String TYPE_STRING = "GroundMeshObject";
        public string ResPath { get { return m_path; } }
        public bool IsLoaded { get { return m_bIsLoaded; } }
        public bool CanPool { get { return bCanPool; } }

        /// <summary>
        /// Segment counts default to 2 by 2. m_During, m_fBeginTime, m_bIsLoaded and bCanPool are
        /// left as they were, so a reused instance keeps its earlier values for those.
        /// </summary>
        public void SetData(String path, Vector3 pos, Vector3 forward, float width, float height, Vector3 offset, uint segmentX = 2, uint segmentY = 2, bool isStatic = true)
        {
            this.m_path = path;
            this.m_width = width;
            this.m_height = height;
            this.m_pos = pos;
            this.m_forward = forward;
            this.m_segmentX = segmentX;
            this.m_segmentY = segmentY;
            this.m_offSet = offset;
            this.m_isStatic = isStatic;
        }

        /// <summary>
        /// Clears the load flag along with the geometry, but leaves m_During, m_fBeginTime and
        /// bCanPool unchanged.
        /// </summary>
        public void ResetData()
        {
            this.m_path = String.Empty;
            this.m_width = 0f;
            this.m_height = 0f;
            this.m_pos = Vector3.zero;
            this.m_forward = Vector3.zero;
            this.m_segmentX = 0;
            this.m_segmentY = 0;
            this.m_offSet = Vector3.zero;
            this.m_isStatic = true;
            this.m_bIsLoaded = false;
        }
	}
}
