/*
 * Pooled holder that ties a model object, game object, renderer, name and material together with a
 * front flag. Instances come from GetData and go back through Recovery, which reuses them from one
 * static pool.
 */
using Logic;
using Logic.Mono;
using UnityEngine;

namespace Logic.Component
{
	public class MaterialCtlData
	{
		private static SimpleObjectPoll<MaterialCtlData> s_pool;
		public static MaterialCtlData GetData()
		{
			if(s_pool == null)
			{
				s_pool = new SimpleObjectPoll<MaterialCtlData>();
			}
			return s_pool.GetNode();
		}
		public static void Recovery(MaterialCtlData o)
		{
			if(s_pool != null)
			{
				s_pool.RecoverNode(o);
			}
		}
		public static void Clear()
		{
			if(s_pool != null)
			{
				s_pool.Clear();
			}
		}
		public ModelObject m_mo;
		public GameObject m_go;
		public Renderer m_r;
		public string m_name;
		public Material m_mat;

	    public bool m_isFront = false;

		/// <summary>
		/// Resets references, name and flag so a reused instance starts with no earlier target.
		/// </summary>
		public void Free()
		{
			m_mo = null;
			m_go = null;
			m_name = string.Empty;
			m_mat = null;
	        m_isFront = false;
		}
	}
}
