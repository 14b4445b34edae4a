/*
 * Combines skinned and static meshes found on the main model into one skinned mesh on its render
 * object, then packs the materials' textures into atlases and remaps the UVs. Attaching the main
 * model or a named part model subscribes to that model's "SelfRelease" and "MainBodyAttached2"
 * notifications, and every attach or notification rechecks whether combining may run. Update then
 * runs MergeMesh and CombineTexture once, and the second reads the lists, dictionary and mesh the
 * first fills. Recover unsubscribes and destroys the atlases, skinned renderer, mesh and material
 * held, before the instance goes back to the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using Logic.Mono;

namespace Logic.Component
{
	public class PartCombine
	{
		/// <summary>
		/// Global switch: while it is false, CheckNeedCombine always clears the flag, so Update
		/// never merges.
		/// </summary>
		public static bool ENABLE_COMBINE_PART=false;

		static SimpleObjectPoll<PartCombine> s_pool;
		public static PartCombine GetObject()
		{
			if(s_pool==null)
			{
				s_pool=new SimpleObjectPoll<PartCombine>();
			}
			return s_pool.GetNode();
		}
		
		/// <summary>
		/// If the pool was never created, nothing happens, not even Recover, so the instance keeps
		/// its subscriptions.
		/// </summary>
		public static void Recovery(PartCombine obj)
		{
			if(s_pool!=null)
			{
				obj.Recover();
				s_pool.RecoverNode(obj);
			}
		}
		
		public static void Clear()
		{
			if(s_pool!=null)
			{
				s_pool.Clear();
			}
		}
		
		ModelObject m_MainModel=null;
		
		Dictionary<string,ModelObject> m_PartModels=null;
		
		/// <summary>
		/// Set by CheckNeedCombine and consumed by Update, so each time the conditions become true
		/// yields one merge.
		/// </summary>
		bool m_NeedCombine=false;
		
		public OnCombineException m_OnCombineException;
		
		/// <summary>
		/// The delegates are built once per instance so the same objects can later be handed to
		/// RemoveNotify; a new delegate would not match the registered one.
		/// </summary>
		public PartCombine()
		{
			m_OnReleaseCallBack=new LogicalMessageNotifyCallback(OnReleaseCallBack);
			m_OnMainBodyAttached2=new LogicalMessageNotifyCallback(OnMainBodyAttached2);
		}
		
		void OnMainBodyAttached2(object value, object attachParam)
		{
			CheckNeedCombine();
		}
		
		void OnReleaseCallBack(object value, object attachParam)
		{
			CheckNeedCombine();
		}
		
		/// <summary>
		/// When ENABLE_COMBINE_PART is true, AttachPartModel also reads m_MainModel through
		/// CheckNeedCombine, so the main model must be attached first.
		/// </summary>
		public void AttachMainModel(ModelObject mo)
		{
			m_MainModel=mo;
			m_TopGo=m_MainModel.RenderGameObject;
			m_MainModel.AddNotify("SelfRelease", m_OnReleaseCallBack, null);
			m_MainModel.AddNotify("MainBodyAttached2", m_OnMainBodyAttached2, null);
			CheckNeedCombine();
		}
		
		public void AttachPartModel(string partName,ModelObject mo)
		{
			if(m_PartModels==null)
			{
				m_PartModels=new Dictionary<string,ModelObject>();
			}
			// Replacing a part under an existing name unsubscribes the old model first, so its
			// events no longer trigger rechecks.
			ModelObject oldModel;
			if(m_PartModels.TryGetValue(partName, out oldModel))
			{
				oldModel.RemoveNotify("SelfRelease", m_OnReleaseCallBack);
				oldModel.RemoveNotify("MainBodyAttached2",m_OnMainBodyAttached2);
			}
			m_PartModels[partName]=mo;
			mo.AddNotify("SelfRelease", m_OnReleaseCallBack, null);
			mo.AddNotify("MainBodyAttached2",m_OnMainBodyAttached2, null);
			CheckNeedCombine();
		}
		
		/// <summary>
		/// True only with the switch on, a main body on the main model, at least one part, and a
		/// main body on every part; for example, a main model with two parts where one part has no
		/// main body yet gives false.
		/// </summary>
		void CheckNeedCombine()
		{
			if(ENABLE_COMBINE_PART==false)
			{
				m_NeedCombine=false;
				return;
			}
			if(m_MainModel.MainBody==null)
			{
				m_NeedCombine=false;
				return;
			}
			if(m_PartModels==null || m_PartModels.Count==0)
			{
				m_NeedCombine=false;
				return;
			}
			foreach(KeyValuePair<string,ModelObject> kv in m_PartModels)
			{
				if(kv.Value.MainBody==null)
				{
					m_NeedCombine=false;
					return ;
				}
			}
			m_NeedCombine=true;
		}
		
		/// <summary>
		/// The flag is cleared before the work, so a combine that throws is not retried every
		/// frame.
		/// </summary>
		public void Update()
		{
			if(m_NeedCombine)
			{
				m_NeedCombine=false;
				MergeMesh();
				CombineTexture();
			}
		}
		
		/// <summary>
		/// Shader property names read and written on the materials; the widths are the starting
		/// sizes in pixels of the square atlases.
		/// </summary>
		static string MainTexName="_MainTex";
		static string BumpMapName="_BumpMap";
		static string EmssionName="_MaskRReflectGSSSBEmssion";
		static int CombineMainTexWidth=512;
		static int CombineBumpMapWidth=512;
		static int CombineEmssionWidth=256;
		
		List<Texture2D> m_MainTexs=null;
		List<Texture2D> m_BumpMaps=null;
		List<Texture2D> m_Emssions=null;
		
		Material m_CombineMaterial=null;
		
		List<int> tempNewTris=new List<int>();
		/// <summary>
		/// Packs one texture per distinct material into shared atlases and remaps each vertex's UV
		/// into the atlas rect of its material.
		/// </summary>
		void CombineTexture()
		{
			if(m_MainTexs==null)
			{
				m_MainTexs=new List<Texture2D>();
			}
			m_MainTexs.Clear();

			if(m_BumpMaps==null)
			{
				m_BumpMaps=new List<Texture2D>();
			}
			m_BumpMaps.Clear();

			if(m_Emssions==null)
			{
				m_Emssions=new List<Texture2D>();
			}
			m_Emssions.Clear();
			
			tempNewTris.Clear();
			
			// The first material enumerated is cloned and kept as the combined material, and its
			// textures are later replaced by the atlases. Each material adds one entry to every
			// texture list, null if the property is missing or not a Texture2D.
			foreach(KeyValuePair<Material,List<int>> kv in m_SubMeshes)
			{
				if(m_CombineMaterial==null)
				{//生成一个材质副本出来
					m_CombineMaterial=GameObject.Instantiate(kv.Key) as Material;
				}
				for(int i=0;i<kv.Value.Count;i++)
				{
					tempNewTris.Add(kv.Value[i]);
				}
				m_MainTexs.Add(kv.Key.GetTexture(MainTexName) as Texture2D);
				m_BumpMaps.Add(kv.Key.GetTexture(BumpMapName) as Texture2D);
				m_Emssions.Add(kv.Key.GetTexture(EmssionName) as Texture2D);
			}

			// No materials were collected, so the renderer keeps its current mesh and material.
			if(m_MainTexs.Count<=0)
			{
				return;
			}
			
			m_CombineSmr.sharedMesh=m_CombineMesh;
			m_CombineSmr.material=m_CombineMaterial;
			
			if(m_CombineMainTex==null)
			{
				// The atlas takes the first main texture's format and is created once, then reused
				// on later combines.
				m_CombineMainTex=new Texture2D(CombineMainTexWidth,CombineMainTexWidth,m_MainTexs[0].format,false);
			}
			if(m_BumpMaps.Count>0)
			{
				if(m_CombineBumpMap==null)
				{
					m_CombineBumpMap=new Texture2D(CombineBumpMapWidth,CombineBumpMapWidth,TextureFormat.RGB24,false);
				}
			}
			if(m_Emssions.Count>0)
			{
				if(m_CombineEmssion==null)
				{
					m_CombineEmssion=new Texture2D(CombineEmssionWidth,CombineEmssionWidth,TextureFormat.RGBA32,false);
				}
			}
			try
			{
				// Rects come back normalised to 0..1 in the same order as the list. Bump and
				// emission atlases are packed only when every material supplied that texture;
				// otherwise their rects stay null and the cloned material keeps its own texture.
				Rect[] maintexRects=m_CombineMainTex.PackTextures(m_MainTexs.ToArray(), 0);
				Rect[] bumpmapRects=m_BumpMaps.Contains(null)?null:m_CombineBumpMap.PackTextures(m_BumpMaps.ToArray(), 0);
				Rect[] emssionRects=m_Emssions.Contains(null)?null:m_CombineEmssion.PackTextures(m_Emssions.ToArray(),0);
				
				// UV arrays are concatenated in the order their meshes' vertices were appended, so
				// a triangle index addresses both its vertex and its UV, as long as each mesh's uv
				// array is as long as its vertex array.
				Vector2[] newUV=new Vector2[m_UvCount];
				Vector2[] oldUV=new Vector2[m_UvCount];
				for(int k=0,j=0;j<m_UvList.Count;j++)
				{
					m_UvList[j].CopyTo(oldUV,k);
					k+=m_UvList[j].Length;
				}
				
				// Rect j belongs to the j-th material of m_SubMeshes, so each vertex takes the rect
				// of the material whose triangles use it.
				int r=0;
				foreach(KeyValuePair<Material,List<int>> kv in m_SubMeshes)
				{
					foreach(int v in kv.Value)
					{
						// Example: a rect spanning x 0.5 to 1 maps an old u of 0.25 to 0.625. A
						// vertex used by two materials ends up with the rect of the later one.
						newUV[v].x=Mathf.Lerp(maintexRects[r].xMin,maintexRects[r].xMax,oldUV[v].x);
						newUV[v].y=Mathf.Lerp(maintexRects[r].yMin,maintexRects[r].yMax,oldUV[v].y);
					}
					r++;
				}
				
				m_CombineMesh.uv=newUV;
				m_CombineMaterial.SetTexture(MainTexName,m_CombineMainTex);
				if(bumpmapRects!=null)
				{
					m_CombineMaterial.SetTexture(BumpMapName,m_CombineBumpMap);
				}
				if(emssionRects!=null)
				{
					m_CombineMaterial.SetTexture(EmssionName,m_CombineEmssion);
				}
			}
			catch(System.Exception e)
			{
				if(e!=null)
				{
					RecoverPart(m_MainModel);
					if(m_PartModels!=null)
					{
						foreach(KeyValuePair<string,ModelObject> kv in m_PartModels)
						{
							RecoverPart(kv.Value);
						}
					}
					if(m_OnCombineException!=null)
					{
						m_OnCombineException();
					}
				}
			}
		}
		
		/// <summary>
		/// Resets every accumulator, then collects only from the main model's material component
		/// before building the mesh.
		/// </summary>
		void MergeMesh()
		{
			if(m_CombineInstances==null)
			{
				m_CombineInstances=new List<CombineInstance>();
			}
			m_CombineInstances.Clear();
			
			if(m_Vertices==null)
			{
				m_Vertices=new List<Vector3>();
			}
			m_Vertices.Clear();
			
			if(m_UvList==null)
			{
				m_UvList=new List<Vector2[]>();
			}
			m_UvList.Clear();
			
			if(m_Bones==null)
			{
				m_Bones=new List<Transform>();
			}
			m_Bones.Clear();

			if(m_BindPoses==null)
			{
				m_BindPoses=new List<Matrix4x4>();
			}
			m_BindPoses.Clear();

			if(m_BoneWeights==null)
			{
				m_BoneWeights=new List<BoneWeight>();
			}
			m_BoneWeights.Clear();
			
			if(m_SubMeshes==null)
			{
				m_SubMeshes=new Dictionary<Material, List<int>>();
			}
			m_SubMeshes.Clear();
			
			m_UvCount=0;
			CollectMeshInfo(m_MainModel);
			// Reuses a skinned renderer already on the render object, or adds one there.
			m_CombineSmr=m_MainModel.RenderGameObject.GetComponent<SkinnedMeshRenderer>();
			if(m_CombineSmr==null)
			{
				m_CombineSmr=m_MainModel.RenderGameObject.AddComponent<SkinnedMeshRenderer>();
			}
			m_CombineSmr.enabled=true;
			
			m_CombineMesh=m_CombineSmr.sharedMesh;
			if(m_CombineMesh==null)
			{
				m_CombineMesh=new Mesh();
			}
			// With mergeSubMeshes true and useMatrices false, this yields one submesh. The
			// vertices are then replaced by the collected ones, which MergeMeshInto has already
			// put into the top object's space.
			m_CombineMesh.CombineMeshes(m_CombineInstances.ToArray(), true, false);
			m_CombineMesh.vertices=m_Vertices.ToArray();
			if(m_BindPoses.Count>0)
			{
				m_CombineMesh.bindposes = m_BindPoses.ToArray();
			}
			if(m_BoneWeights.Count>0)
			{
				// Weights are assigned only when there is exactly one per vertex, as Unity
				// requires.
				if(m_BoneWeights.Count==m_Vertices.Count)
				{
					m_CombineMesh.boneWeights =m_BoneWeights.ToArray();
				}
			}
			m_CombineSmr.sharedMesh=m_CombineMesh;
			// Bone order matches the indices written into the bone weights.
			m_CombineSmr.bones=m_Bones.ToArray();
		}
		
		List<CombineInstance> m_CombineInstances=null;
		List<Vector3> m_Vertices=null;
		List<Vector2[]> m_UvList=null;
		int m_UvCount=0;
		List<Transform> m_Bones=null;
		List<Matrix4x4> m_BindPoses=null;
		List<BoneWeight> m_BoneWeights=null;
		Dictionary<Material,List<int>> m_SubMeshes=null;
		GameObject  m_TopGo;
		/// <summary>
		/// Skinned renderers are merged first, so their bones fill the bone list before any static
		/// mesh, which is then bound as a bone of its own. A skinned renderer that merges fully is
		/// deactivated unless it is the top object, which hosts the combined renderer.
		/// </summary>
		void CollectMeshInfo(ModelObject mo)
		{
			ModelMaterialComponent materialComponent=mo.GetComponent<ModelMaterialComponent>() as ModelMaterialComponent;
			if(materialComponent!=null)
			{
				Dictionary<Renderer,Material[]> originalMatData=materialComponent.OrignalMatData;
				foreach(KeyValuePair<Renderer,Material[]> kv in originalMatData)
				{
					if(kv.Key is SkinnedMeshRenderer)
					{
						SkinnedMeshRenderer smr=kv.Key as SkinnedMeshRenderer;
						Mesh fromMesh=smr.sharedMesh;
						if(PartMergeMeshUtil.MergeMeshInto(m_CombineInstances,fromMesh,smr.bones,smr.sharedMaterials,m_Vertices,m_UvList,ref m_UvCount,m_BoneWeights,m_Bones,m_BindPoses,m_SubMeshes							
							,kv.Key.transform,m_TopGo.transform))
						{
							if(kv.Key.gameObject!=m_TopGo)
							{
								kv.Key.gameObject.SetActive(false);
							}
						}
					}
				}
				foreach(KeyValuePair<Renderer,Material[]> kv in originalMatData)
				{
					if(kv.Key is MeshRenderer)
					{
						MeshFilter mf=kv.Key.gameObject.GetComponent<MeshFilter>();
						Mesh fromMesh=mf.sharedMesh;
						bool mergeOk=PartMergeMeshUtil.MergeMeshInto(m_CombineInstances,fromMesh,null,kv.Key.sharedMaterials,m_Vertices,m_UvList,ref m_UvCount,m_BoneWeights,m_Bones,m_BindPoses,m_SubMeshes
							,kv.Key.transform,m_TopGo.transform);
						if(mergeOk)
						{
							// A mesh renderer is only disabled, not deactivated; RecoverPart
							// reactivates objects and enables renderers again.
							kv.Key.enabled=false;
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Undoes what CollectMeshInfo hid, for every renderer in the original material data.
		/// </summary>
		void RecoverPart(ModelObject mo)
		{
			ModelMaterialComponent materialComponent=mo.GetComponent<ModelMaterialComponent>() as ModelMaterialComponent;
			if(materialComponent!=null)
			{
				Dictionary<Renderer,Material[]> originalMatData=materialComponent.OrignalMatData;
				foreach(KeyValuePair<Renderer,Material[]> kv in originalMatData)
				{
					kv.Key.gameObject.SetActive(true);
					kv.Key.enabled=true;
				}
			}
		}
		
		Texture2D m_CombineMainTex=null;
		Texture2D m_CombineBumpMap=null;
		Texture2D m_CombineEmssion=null;
		SkinnedMeshRenderer m_CombineSmr=null;
		Mesh m_CombineMesh=null;
		List<int> tempUvsToMove=new List<int>();
		LogicalMessageNotifyCallback m_OnReleaseCallBack;
		LogicalMessageNotifyCallback m_OnMainBodyAttached2;
		/// <summary>
		/// Unity objects are destroyed with DestroyImmediate and all fields nulled, so the next use
		/// rebuilds everything.
		/// </summary>
		public void Recover()
		{
			if(m_MainModel!=null)
			{
				m_MainModel.RemoveNotify("SelfRelease", m_OnReleaseCallBack);
				m_MainModel.RemoveNotify("MainBodyAttached2",m_OnMainBodyAttached2);
			}
			m_MainModel=null;
			if(m_PartModels!=null)
			{
				foreach(KeyValuePair<string,ModelObject> kv in m_PartModels)
				{
					kv.Value.RemoveNotify("SelfRelease", m_OnReleaseCallBack);
					kv.Value.RemoveNotify("MainBodyAttached2",m_OnMainBodyAttached2);
				}
				m_PartModels.Clear();
			}
			m_PartModels=null;
			
			m_NeedCombine=false;
			m_CombineMaterial=null;
			m_MainTexs=null;
			m_BumpMaps=null;
			m_Emssions=null;
			m_TopGo=null;
			m_CombineInstances=null;
			m_Vertices=null;
			m_UvCount=0;
			m_UvList=null;
			m_Bones=null;
			m_BindPoses=null;
			m_BoneWeights=null;
			m_SubMeshes=null;
			if(m_CombineMainTex!=null)
			{
				GameObject.DestroyImmediate(m_CombineMainTex);
			}
			m_CombineMainTex=null;
			if(m_CombineBumpMap!=null)
			{
				GameObject.DestroyImmediate(m_CombineBumpMap);
			}
			m_CombineBumpMap=null;
			if(m_CombineEmssion!=null)
			{
				GameObject.DestroyImmediate(m_CombineEmssion);
			}
			m_CombineEmssion=null;
			if(m_CombineSmr!=null)
			{
				GameObject.DestroyImmediate(m_CombineSmr);
			}
			m_CombineSmr=null;
			if(m_CombineMesh!=null)
			{
				GameObject.DestroyImmediate(m_CombineMesh);
			}
			m_CombineMesh=null;
			if(m_CombineMaterial!=null)
			{
				GameObject.DestroyImmediate(m_CombineMaterial);
			}
			m_CombineMaterial=null;
		}
	}
}
