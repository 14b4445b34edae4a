/*
 * Entry of "TableData.NpcannularDataTable"; EDatableType returns NpcannularData, which
 * DataTableUtils maps back to this class.
 */
using UnityEngine;

public class NpcannularDataEntry : IDataTableBase
{
	public int id;
	public string MPName;
	public float FrontLen;
	public float SideLen;
	public float Height;
	public float CenterX;
	public float CenterY;
	public Vector3 EffectScale;
	
	public EDatableType EDatableType
	{
		get
		{
			return EDatableType.NpcannularData;
		}
	}
}
