/*
 * Entry of "TableData.LevelMapTable" holding plain public fields; EDatableType returns LevelMap,
 * which DataTableUtils maps back to this class.
 */
using System;
using UnityEngine;

public class LevelMapEntry : IDataTableBase
{
	public int id;
	public string Name;
	public int Type;
	public int CharGrade;
	public string ResName;
	public Vector4 SmallMapRect;
	public string BGM;
	public string MiniMapIMG;
	public float LeftTopX;
	public float LeftTopY;
	public int mapCountryType;
	
	public EDatableType EDatableType
	{
		get
		{
			return EDatableType.LevelMap;
		}
	}
}
