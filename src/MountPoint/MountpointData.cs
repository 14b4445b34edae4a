/*
 * Holds mount point records for each resource path, parsed from text and served to
 * MountpointComponent. Parse splits the text into blocks on "###\r\n" and each block into pieces
 * on "_#_\r\n". The first piece of a block is the path, and each later piece is one tab-separated
 * record read by GetData; GetText writes a record in the same field order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MountPoint
{
	public class MountPointData
	{
		public bool candelete = false;
		public string name = "";
		public string parent = "";
		public bool visible = true;
		public Vector3 position = Vector3.zero;
		public Vector3 rotation = Vector3.zero;
	}

	public class MountPointDataMgr
	{
		private Dictionary<string, List<MountPointData>> m_dataDic =
			new Dictionary<string, List<MountPointData>>();

		private static MountPointDataMgr s_Instance;
		public static MountPointDataMgr Instance
		{
			get
			{
				if(s_Instance == null)
				{
					s_Instance = new MountPointDataMgr();
				}
				return s_Instance;
			}
		}

		public void LoadMountPointData(string sText)
		{
			// Each load clears all earlier data before parsing.
			Parse(ref m_dataDic, sText);
		}

		public static string GetText(MountPointData data)
		{
			string text = "";
			// Ten fields each end with a tab, so splitting the result on tabs gives eleven pieces,
			// the last one empty, which passes the length check in GetData.
			text += data.candelete.ToString() + "\t";
			text += data.name + "\t";
			text += data.parent + "\t";
			text += data.visible.ToString() + "\t";
			text += data.position.x.ToString() + "\t" + data.position.y.ToString() + "\t" + data.position.z.ToString() + "\t";
			text += data.rotation.x.ToString() + "\t" + data.rotation.y.ToString() + "\t" + data.rotation.z.ToString() + "\t";
			return text;
		}

		private static string[] scriptText = null;
		public static MountPointData GetData(string text)
		{
			scriptText = text.Split('\t');
			MountPointData data = new MountPointData();
			// A line with fewer than eleven pieces yields a record with default values instead of
			// failing.
			if (scriptText.Length > 10)
			{
				// Booleans must be in the "True"/"False" form that bool.ToString writes.
				data.candelete = Convert.ToBoolean(scriptText[0]);
				data.name = scriptText[1];
				data.parent = scriptText[2];
				data.visible = Convert.ToBoolean(scriptText[3]);
				data.position.x = Convert.ToSingle(scriptText[4]);
				data.position.y = Convert.ToSingle(scriptText[5]);
				data.position.z = Convert.ToSingle(scriptText[6]);
				data.rotation.x = Convert.ToSingle(scriptText[7]);
				data.rotation.y = Convert.ToSingle(scriptText[8]);
				data.rotation.z = Convert.ToSingle(scriptText[9]);
			}
			return data;
		}

		public void Parse(ref Dictionary<string, List<MountPointData>> dataDic, string text)
		{
			dataDic.Clear();
			if (string.IsNullOrEmpty(text))
			{
				return;
			}
			else
			{
				//任务数据分割
				string[] strs = text.Split(new string[] { "###\r\n" }, System.StringSplitOptions.None);
				string[] strs2;
				string pathname;
				List<MountPointData> tempdata;
				MountPointData mydata;
				for (int i = 0; i < strs.Length; i++)
				{
					// Empty blocks, such as the one after a trailing separator, are skipped.
					if (string.IsNullOrEmpty(strs[i]))
					{
						continue;
					}
					strs2 = strs[i].Split(new string[] { "_#_\r\n" }, System.StringSplitOptions.None);
					pathname = strs2[0];
					tempdata = new List<MountPointData>();
					for (int j = 1; j < strs2.Length; j++)
					{
						if (string.IsNullOrEmpty(strs2[j]))
						{
							continue;
						}
						mydata = GetData(strs2[j]);
						tempdata.Add(mydata);
					}
					// A block without a path is dropped after its records are parsed.
					if (string.IsNullOrEmpty(pathname))
					{
						continue;
					}
					// A repeated path is logged, and the later block replaces the earlier one.
					if (dataDic.ContainsKey(pathname))
					{
						LogSystem.Instance.Log("Have repet data. pathName = " + pathname);
					}
					dataDic[pathname] = tempdata;
				}
			}
		}

		public List<MountPointData> GetMountPointData(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}
			else
			{
				if(m_dataDic != null && m_dataDic.ContainsKey(path))
				{
					// The stored list itself is returned, so all callers share it.
					return m_dataDic[path];
				}
				return null;
			}
		}

		public List<MountPointData> GetMountPointData2(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}
			else
			{
				if(m_dataDic != null)
				{
					foreach(var result in m_dataDic)
					{
						// Matches any key that contains path as a substring and returns the first
						// such key met while enumerating the dictionary.
						if(result.Key.Contains(path))
						{
							return m_dataDic[result.Key];
						}
					}
				}
				return null;
			}
		}
	}

	public class MountPointRawData
	{
		public string name = "";
		public string fatherName = "";
		public Vector3 Position = Vector3.zero;
		public Vector3 Rotation = Vector3.zero;
	}
}
