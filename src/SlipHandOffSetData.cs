/*
 * Entry of "TableData.SlippointtrrigerHandoffsetTable" holding a race and three offsets;
 * EDatableType returns SlipHandOffSet.
 */
using UnityEngine;

public class SlipHandOffSetData : IDataTableBase
{
	public int race;
	public float offSetX;
	public float offSetY;
	public float offSetZ;
	
	public EDatableType EDatableType
	{
		get
		{
			return EDatableType.SlipHandOffSet;
		}
	}
}
