/*
 * Finds and creates attachment points in a model's transform hierarchy. A lazily created singleton
 * parses a tab-separated table into raw mount point entries keyed by numeric id. The BindTo2
 * overloads parent a GameObject under a named transform, using MountpointComponent when it is
 * available and otherwise a name search through FindChildTransform. SetObjectMountPoint2 builds
 * empty child GameObjects from data held by MountPointDataMgr. The position and forward lookups
 * add a MountpointComponent to the object if it is missing and then query it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Logic;
using Logic.Component;
using Logic.Mono;

namespace MountPoint
{
    public class MountPointManager
    {
        // 单例类
        private static MountPointManager s_Instance;

        /// <summary>
        /// Filled by Init; the key is the first column of each row.
        /// </summary>
        private Dictionary<int, MountPointRawData> m_MountPointDic;

        public Dictionary<string, Dictionary<string, string>> m_Path_Path
            = new Dictionary<string, Dictionary<string, string>>();

        public static MountPointManager Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new MountPointManager();
                }
                return s_Instance;
            }
        }

        private MountPointManager()
        {
            m_MountPointDic = new Dictionary<int, MountPointRawData>();
        }

        /// <summary>
        /// Repeated calls merge: rows with an existing id replace that entry, and other entries
        /// stay.
        /// </summary>
        public void Init(String text)
        {
            ParserData(text, ref m_MountPointDic);
        }

        /// <summary>
        /// 解析
        /// </summary>
        public void ParserData(String text, ref Dictionary<int, MountPointRawData> mountPointDic)
        {
            if (String.IsNullOrEmpty(text))
            {
                return;
            }
            //每行
            string[] LineStrArray = Regex.Split(text, "\r\n");
            // Rows are split only on "\r\n"; text with bare "\n" line endings is read as a single
            // row.
            for (int iLine = 0; iLine < LineStrArray.Length; iLine++)
            {
                //每列
                string[] SplitStr = Regex.Split(LineStrArray[iLine], "\t");
                // Rows with fewer than 9 columns, such as a blank trailing line, are skipped. The
                // columns are id, name, parent name, position x y z and rotation x y z, and extra
                // columns are ignored.
                if (SplitStr.Length < 9)
                {
                    continue;
                }

                // Convert.ToInt32 throws on a non-numeric id, for example a header row with 9 or
                // more columns. Floats are read with the current culture.
                int iEffectId = Convert.ToInt32(SplitStr[0]);
                MountPointRawData MountpointData = new MountPointRawData();
                // The entry is stored before its fields are parsed, so a number that fails to
                // parse further on leaves a partly filled entry in the dictionary.
                mountPointDic[iEffectId] = MountpointData;
                //列
                MountpointData.name = SplitStr[1];
                MountpointData.fatherName = SplitStr[2];
                MountpointData.Position.x = Convert.ToSingle(SplitStr[3]);
                MountpointData.Position.y = Convert.ToSingle(SplitStr[4]);
                MountpointData.Position.z = Convert.ToSingle(SplitStr[5]);
                MountpointData.Rotation.x = Convert.ToSingle(SplitStr[6]);
                MountpointData.Rotation.y = Convert.ToSingle(SplitStr[7]);
                MountpointData.Rotation.z = Convert.ToSingle(SplitStr[8]);

                
            }

        }

        /// <summary>
        /// The fallback branch runs only when the component cannot be obtained. In that branch, a
        /// missing mount point name parents the object to the model root. pos becomes the local
        /// position and fw the local Euler angles.
        /// </summary>
        public void BindTo2(GameObject sourceObject, ModelObject destObject, String mpName, Vector3 pos = new Vector3(), Vector3 fw = new Vector3())
        {
            if (sourceObject == null || destObject == null)
                return;

            MountpointComponent comp = destObject.GetComponent<MountpointComponent>() as MountpointComponent;
            if (comp == null)
            {
                comp = destObject.AddComponent(MountpointComponent.CompName, MountpointComponent.GetNewComp()) as MountpointComponent;
            }

            if (comp != null)
            {
                comp.BindToMountPoint(sourceObject, mpName, pos, fw);
            }
            else
            {
                Transform motherTransform = FindChildTransform(destObject.RenderGameObject.transform, mpName);

                if (motherTransform == null)
                {
                    sourceObject.transform.parent = destObject.RenderGameObject.transform;
                    sourceObject.transform.localPosition = pos;
                    sourceObject.transform.localEulerAngles = fw;
                }
                else
                {
                    sourceObject.transform.parent = motherTransform;
                    sourceObject.transform.localPosition = pos;
                    sourceObject.transform.localEulerAngles = fw;
                }
            }
        }

        public void BindTo2(GameObject sourceObject, ModelObject destObject, String fatherName, String name, Vector3 position, Vector3 rotation)
        {
            if (sourceObject == null || destObject == null)
                return;

            // An empty fatherName, or one that is not found, passes fatherName to the other
            // overload as a mount point name, and name is then ignored.
            Transform father = null;
            if (!string.IsNullOrEmpty(fatherName))
                father = FindChildTransform(destObject.RenderGameObject.transform, fatherName);
            if (father == null)
            {
                BindTo2(sourceObject, destObject, fatherName, position, rotation);
            }
            else
            {
                // If name is not found under the father, the father itself is the parent.
                Transform mptran = FindChildTransform(father, name);
                if (mptran == null)
                {
                    mptran = father;
                }

                sourceObject.transform.parent = mptran;
                sourceObject.transform.localPosition = position;
                sourceObject.transform.localEulerAngles = rotation;
            }
        }

        /// <summary>
        /// An empty name returns the given transform, and so does a match on its own name.
        /// Otherwise the first match in GetComponentsInChildren order is returned, inactive
        /// children included, or null if nothing matches.
        /// </summary>
        public Transform FindChildTransform(Transform transform, string sTagName)
        {
            if( null == transform ) return null;
            if (sTagName == string.Empty)
            {
                return transform;
            }
            else if (transform.name == sTagName)
            {
                return transform;
            }

            Transform retTransform = null;
            foreach( Transform child in transform.GetComponentsInChildren(typeof(Transform), true))
            {
                if( child.name == sTagName)
                {
                    retTransform = child;
                    break;
                }
            }

            return retTransform;
        }

        public Vector3 GetPositionForGameObject(GameObject gameObject, string fatherName, Vector3 postion)
        {
            // Converts a local point to world space. If fatherName is not found, or is empty, the
            // point is taken as local to gameObject itself.
            Transform tran = FindChildTransform (gameObject.transform, fatherName);
            if (tran == null)
                return gameObject.transform.localToWorldMatrix.MultiplyPoint(postion);
            else
                return tran.localToWorldMatrix.MultiplyPoint(postion);
        }

        public void LoadMountPointData(String sText)
        {
            MountPointDataMgr.Instance.LoadMountPointData(sText);
        }

        public void SetObjectMountPoint2(GameObject obj, string path)
        {
            if (obj == null || string.IsNullOrEmpty(path))
                return;

            List<MountPointData> data = MountPointDataMgr.Instance.GetMountPointData2(path);

            if (data != null)
            {
                Transform tran = null;
                for (int i = 0; i < data.Count; ++i)
                {
                    // An entry with both a name and a parent is skipped when a child with that
                    // name already exists, which keeps repeated calls from duplicating it, and
                    // also when the parent is missing. Entries that lack either field are created
                    // directly under obj with no existing-name check, so calling again adds them
                    // again.
                    if (!string.IsNullOrEmpty(data[i].name) && !string.IsNullOrEmpty(data[i].parent))
                    {
                        tran = FindChildTransform(obj.transform, data[i].name);
                        if (tran != null)
                            continue;

                        tran = FindChildTransform(obj.transform, data[i].parent);
                        if (tran == null)
                            continue;
                    }
                    else
                    {
                        tran = obj.transform;
                    }

                    if (tran != null)
                    {
                        GameObject go = new GameObject(data[i].name);
                        go.transform.parent = tran;
                        go.transform.localPosition = data[i].position;
                        go.transform.localEulerAngles = data[i].rotation;
                        go.transform.localScale = Vector3.one;
                    }
                }
            }
        }

        /// <summary>
        /// obj is used without a null check, so callers must pass an object. The component is added
        /// on first use and then answers the name lookup.
        /// </summary>
        public Vector3 GetMountPointPosByName(LogicObjectBase obj, string mpName )
        {
            MountpointComponent comp = obj.GetComponent<MountpointComponent>() as MountpointComponent;
            if (comp == null)
            {
                comp = obj.AddComponent(MountpointComponent.CompName, MountpointComponent.GetNewComp()) as MountpointComponent;
            }
            return comp.GetPositionByName(mpName);
        }

        /// <summary>
        /// Same lazy component setup as the position lookup, returning the named mount point's
        /// forward vector instead.
        /// </summary>
        public Vector3 GetMountPointForByName(LogicObjectBase obj, string mpName)
        {
            MountpointComponent comp = obj.GetComponent<MountpointComponent>() as MountpointComponent;
            if (comp == null)
            {
                comp = obj.AddComponent(MountpointComponent.CompName, MountpointComponent.GetNewComp()) as MountpointComponent;
            }
            return comp.GetForwardByName(mpName);
        }
    }
}
