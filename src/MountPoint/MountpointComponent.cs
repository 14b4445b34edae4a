/*
 * Keeps named helper GameObjects parented under a logic object's main body model, placed at local
 * offsets that MountPointDataMgr holds for the object's resource path. Callers use them to read a
 * mount point's world position or forward, or to parent other objects to it. A helper is made
 * lazily on the first GetPositionByName, GetForwardByName or BindToMountPoint for a name, drawn
 * from a static pool shared by all instances, and returned to that pool in Removed. Owner
 * notifications drive re-parenting: MainBodyReplace detaches the helpers, and MainBodyAttached
 * reloads data when the resource path changed and mounts them again. Instances come from
 * GetNewComp and go back to their own pool at the end of Removed, so Added must run before any
 * other member.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Logic.Component;

namespace MountPoint
{
	public class MountpointComponent : ComponentBase
	{
		public static string CompName = "Mountpoint";
		/// <summary>
		/// Once data is found, this points at the manager's own list for the current path, so the
		/// list is shared with every component on that path and must not be altered here.
		/// </summary>
		private List<MountPointData> m_Data = null;
		/// <summary>
		/// Maps a mount point name to its pooled helper; its keys decide which names MountToBody
		/// will place.
		/// </summary>
		private Dictionary<string, GameObject> m_ObjectList = null;
		private LogicObjectBase m_Obj;
		/// <summary>
		/// Resource path whose data sits in m_Data and whose entry in m_ChildPath resolves parent
		/// names.
		/// </summary>
		private string m_CurResPath = null;
		//几个临时变量用于绑定
		private GameObject m_Source;
		/// <summary>
		/// Only one deferred bind is held; a second BindToMountPoint that defers before the body
		/// arrives overwrites these values.
		/// </summary>
		private string m_TempMpName;
		private Vector3 m_Pos;
		private Vector3 m_FW;
		//只给作用路径的物体用
		private static int m_MaxGameObjectNum = 100;
		/// <summary>
		/// Shared by all components; at most m_MaxGameObjectNum helpers are kept, and any released
		/// beyond that are destroyed.
		/// </summary>
		private static Stack<GameObject> m_GameObjectPool = new Stack<GameObject>();

		private static SimpleObjectPoll<MountpointComponent> m_ComPool;
		public static MountpointComponent GetNewComp()
		{
			// The pool is made on the first request, so ClearPool and Recovery do nothing before
			// that.
			if(m_ComPool == null)
			{
				m_ComPool = new SimpleObjectPoll<MountpointComponent>();
			}
			return m_ComPool.GetNode();
		}

		private static void Recovery(MountpointComponent comp)
		{
			if(m_ComPool != null)
			{
				m_ComPool.RecoverNode(comp);
			}
		}

		public static void ClearPool()
		{
			if(m_ComPool != null)
			{
				m_ComPool.Clear();
			}
		}

		// 取一个默认点，有就返回，没有则new一个
		private static GameObject GetGameObject()
		{
			GameObject obj;
			// A helper destroyed while pooled compares equal to null under Unity's rules, so the
			// method recurses past such entries until it finds a live helper, or the stack runs
			// out and a new one is made.
			if(m_GameObjectPool.Count > 0)
			{
				obj = m_GameObjectPool.Pop();
				if(obj == null)
				{
					obj = GetGameObject();
				}
			}
			else
			{
				obj = new GameObject();
			}
			// Pooled helpers have no parent, so this keeps them alive across scene loads.
			GameObject.DontDestroyOnLoad(obj);
			return obj;
		}

		private static void ReleaseGameObject(GameObject obj)
		{
			if(m_GameObjectPool.Count < m_MaxGameObjectNum)
			{
				m_GameObjectPool.Push(obj);
			}
			else
			{
				GameObject.Destroy(obj);
			}
		}

		/// <summary>
		/// For each resource path, maps a child's name to its path below the body root, in the form
		/// Transform.Find takes.
		/// </summary>
		private static Dictionary<string, Dictionary<string, string>> m_ChildPath = new Dictionary<string, Dictionary<string, string>>();
		private static void SetTransformChildData(string respath, GameObject obj)
		{
			if (obj == null) return;
			// The table is built once per path and never rebuilt, so later bodies with the same
			// path reuse the first body's layout.
			if (m_ChildPath.ContainsKey(respath)) return;
			Transform tr = obj.transform;
			m_ChildPath[respath] = new Dictionary<string, string>();
			string topfather = tr.name;
			string cur = "";
			string next = "";
			// Passing true includes inactive children.
			foreach (Transform child in tr.GetComponentsInChildren(typeof(Transform), true))
			{
				cur = child.name;
				StringBuilder sb = LogicBaseGlobal.s_StringBuffer;
				sb.Append(cur);
				Transform now = child;
				if (topfather == cur) continue;
				// When two children share a name, only the first one visited keeps an entry.
				if (m_ChildPath[respath].ContainsKey(cur)) continue;
				// Walks up the parents, prepending each name with a slash, until it meets one
				// named like the root; for Hand under Arm under the root, "Arm/" goes before
				// "Hand" and the walk stops at the root.
				while (topfather != cur)
				{
					now = now.transform.parent;
					next = now.name;
					if (now == null || topfather == next) break;
					sb.Insert(0, "/");
					sb.Insert(0, next);
				}
				m_ChildPath[respath].Add(cur, sb.ToString());
			}
		}

		public override void Added()
		{
			// Starting with an empty list keeps m_Data non-null when the manager has nothing for
			// this path.
			m_Data = new List<MountPointData>();
			m_ObjectList = new Dictionary<string, GameObject>();
			m_Obj = m_Owner as LogicObjectBase;
			//当mainbody替换的时候要解绑
			m_CurResPath = m_Obj.MData.ResPath;
			m_Obj.AddNotify("MainBodyReplace", OnMainBodyReplace, null);

			m_Obj.AddNotify("MainBodyAttached", OnMainBodyAttached, null);
			ReSetData();
			if (m_Obj.MainBody != null) AllMountToBody();
		}

		//把数据根据当前Res找出来
		private void ReSetData()
		{
			List<MountPointData> outdata = MountPointDataMgr.Instance.GetMountPointData(m_CurResPath);
			// With no data for the new path, the previous list stays in place.
			if (outdata == null) return;
			m_Data = outdata;
		}

		//删除child的物体（child还是会在，删除了添加的gameobject）这也是回收点
		private void OnSelfRelease()
		{
			// Each helper is detached, reset and hidden before pooling, so the next user gets it
			// at the origin with unit scale; anything bound under a helper stays its child and
			// goes into the pool with it.
			foreach (var result in m_ObjectList)
			{
				result.Value.transform.parent = null;
				result.Value.transform.localPosition = Vector3.zero;
				result.Value.transform.localEulerAngles = Vector3.zero;
				result.Value.transform.localScale = Vector3.one;
				result.Value.SetActive(false);
				ReleaseGameObject(result.Value);
			}
			m_ObjectList.Clear();
		}

		//生死由child掌控
		private void OnMainBodyReplace(object value, object attachParam)
		{
			// Helpers stay in m_ObjectList, so OnMainBodyAttached can mount them again on the new
			// body.
			foreach (var result in m_ObjectList)
			{
				result.Value.transform.parent = null;
				result.Value.SetActive(false);
			}
		}

		private void OnMainBodyAttached(object value, object attachParam)
		{
			// Data is reloaded only when the attached body came from another resource path.
			if (m_Obj.MData.ResPath != m_CurResPath)
			{
				m_CurResPath = m_Obj.MData.ResPath;
				ReSetData();
			}
			AllMountToBody();
		}

		//把某个节点绑到body的child上
		private void MountToBody(MountPointData data)
		{
			SetTransformChildData(m_CurResPath, m_Obj.MainBody);
			if (!m_ChildPath.ContainsKey(m_CurResPath)) return;
			GameObject outobj = null;
			// Only names that already have a helper are placed; data entries never requested are
			// skipped.
			if (!m_ObjectList.TryGetValue(data.name, out outobj)) return;
			Transform myparent = null;
			// An empty parent name mounts the helper directly on the body root.
			if (!string.IsNullOrEmpty(data.parent))
			{
				string parentname = "";
				// If the parent name is not in the table, or its path is not found, the helper is
				// left where it was.
				if (!m_ChildPath[m_CurResPath].TryGetValue(data.parent, out parentname)) return;
				myparent = m_Obj.MainBody.transform.Find(parentname);
				if (myparent == null)
				{
					return;
				}
			}
			else
			{
				myparent = m_Obj.MainBody.transform;
			}
			//这么处理目的是防止多次绑定同样的父亲名字
			if (myparent.Find(data.name) != null)
			{
				// When the parent already has a child with the mount name, that child gets the
				// offsets and the helper is not re-parented.
				myparent.Find(data.name).localPosition = data.position;
				myparent.Find(data.name).localEulerAngles = data.rotation;
				myparent.Find(data.name).localScale = Vector3.one;
			}
			else if (myparent != null)
			{
				// Pooled helpers are inactive, so they are switched on when first placed.
				outobj.SetActive(true);
				outobj.transform.parent = myparent;
				outobj.transform.localPosition = data.position;
				outobj.transform.localEulerAngles = data.rotation;
				outobj.transform.localScale = Vector3.one;
			}
		}

		private void AllMountToBody()
		{
			SetTransformChildData(m_CurResPath, m_Obj.MainBody);
			if (!m_ChildPath.ContainsKey(m_CurResPath)) return;
			GameObject tempGO = m_Obj.MainBody;
			if (tempGO != null)
			{
				//找数据绑到body上去
				for(int i = 0; i < m_Data.Count; i++)
				{
                    MountToBody(m_Data[i]);
				}
			}
		}

		private MountPointData GetDataByName(string mpname)
		{
			// The first entry with a matching name wins.
			for (int i = 0; i < m_Data.Count; i++)
			{
				if (m_Data[i].name == mpname)
				{
					//找到该实例保存的数据了，要根据该数据看看是否能绑定到Body上，绑到obj上
					return m_Data[i];
				}
			}
			return null;
		}

		public Vector3 GetPositionByName(string mpname)
		{
			GameObject tempobj = null;
			// A helper already made for this name answers directly with its world position.
			if (m_ObjectList.TryGetValue(mpname, out tempobj))
			{
				return tempobj.transform.position;
			}
			else
			{
				MountPointData temp = GetDataByName(mpname);
				// For an unknown name, or before the body exists, the owner's own position is
				// returned and no helper is created.
				if (temp == null || m_Obj.MainBody == null)
				{
					return m_Obj.GetPosition();
				}
				else
				{
					// If MountToBody then finds no parent, the new helper stays unparented at the
					// world origin, and that is the value returned.
					tempobj = MountpointComponent.GetGameObject();
					tempobj.name = mpname;
					m_ObjectList.Add(mpname, tempobj);
					MountToBody(temp);
					return tempobj.transform.position;
				}
			}
		}

		public Vector3 GetForwardByName(string mpname)
		{
			GameObject tempobj = null;
			if (m_ObjectList.TryGetValue(mpname, out tempobj))
			{
				return tempobj.transform.forward;
			}
			else
			{
				MountPointData temp = GetDataByName(mpname);
				if (temp == null || m_Obj.MainBody == null)
				{
					return m_Obj.GetForward();
				}
				else
				{
					tempobj = MountpointComponent.GetGameObject();
					tempobj.name = mpname;
					m_ObjectList.Add(mpname, tempobj);
					MountToBody(temp);
					return tempobj.transform.forward;
				}
			}
		}
		//存储锚点-传递坐标-提供类型名字是字段  陪着时间进行锚点更改-赋予操作
		public void BindToMountPoint(GameObject source, string mpname, Vector3 pos = new Vector3(), Vector3 fw = new Vector3())
		{
			// pos is a local offset from the mount point, and fw is applied as local Euler angles
			// rather than as a direction vector.
			GameObject tempobj = null;
			if (m_ObjectList.ContainsKey(mpname))
			{
				tempobj = m_ObjectList[mpname];
			}
			else
			{
				//表示是第一次找到，
				for (int i = 0; i < m_Data.Count; i++)
				{
					if (m_Data[i].name == mpname)
					{
						//找到该实例保存的数据了，要根据该数据看看是否能绑定到Body上，绑到obj上
						GameObject tempgo = MountpointComponent.GetGameObject();
						tempgo.name = mpname;
						m_ObjectList.Add(mpname, tempgo);
						tempobj = tempgo;
						// Without a body the helper is still made and recorded, so
						// OnMainBodyAttached mounts it later and the source bound below moves with
						// it.
						if (m_Obj.MainBody != null)
						{
							MountToBody(m_Data[i]);
						}
						break;
					}
				}
			}
			if (tempobj != null)
			{
				source.transform.parent = tempobj.transform;
				source.transform.localPosition = pos;
				source.transform.localEulerAngles = fw;
			}
			else
			{
				//表明找不到mainbody
				//根据objectTable延迟绑定
				if (m_Obj.MainBody == null)
				{
					// Reaching here means mpname is not in the data for this path; with no body
					// yet, the bind waits for a one-shot MainBodyAttached2 notification.
					m_Source = source;
					m_TempMpName = mpname;
					m_Pos = pos;
					m_FW = fw;
					m_Obj.AddNotify("MainBodyAttached2", OnMainBodyAttached2, null);
				}
				else
				{
					// With a body present, the name is looked up directly in the render object's
					// hierarchy.
					Transform trans = MountPointManager.Instance.FindChildTransform(m_Obj.RenderGameObject.transform, mpname);
					source.transform.parent = trans;
					source.transform.localPosition = pos;
					source.transform.localEulerAngles = fw;
				}
			}
		}

		private void OnMainBodyAttached2(object value, object attachParam)
		{
			// The handler unregisters itself first, so it runs once per deferred bind.
			m_Obj.RemoveNotify("MainBodyAttached2", OnMainBodyAttached2);
			if (m_Source == null) return;
			Transform trans = MountPointManager.Instance.FindChildTransform(m_Obj.RenderGameObject.transform, m_TempMpName);
			m_Source.transform.parent = trans;
			m_Source.transform.localPosition = m_Pos;
			m_Source.transform.localEulerAngles = m_FW;
		}

		public override void Update()
		{

		}

		// -》这是删除drivemodule调用的
		public override void Removed()
		{
			// Helpers go back to the pool before subscriptions are dropped and fields cleared;
			// Recovery comes last because the pool may hand this same instance to the next
			// GetNewComp.
			OnSelfRelease();
			if (m_Obj != null)
			{
				m_Obj.RemoveNotify("MainBodyReplace", OnMainBodyReplace);
				m_Obj.RemoveNotify("MainBodyAttached", OnMainBodyAttached);
				m_Obj.RemoveNotify("MainBodyAttached2", OnMainBodyAttached2);
			}
			m_Source = null;
			m_Data = null;
			m_Obj = null;
			m_ObjectList = null;
			m_CurResPath = null;
			Recovery(this);//-》用spoll回收体
		}
	}
}
