/*
 * Jump point trigger entry extending GameTrrigerBase; EDatableType returns JumpPointTrriger, the
 * key DataTableUtils maps to this class.
 */
using UnityEngine;

public class JumpPointTrrigerData : GameTrrigerBase,IDataTableBase
{
	public int id;
	public string startPoint;
	public string endPoint;
	public string startForward;
	public float totleTime;
	public float gravity;
	public string effectPath;
	
	public EDatableType EDatableType
	{
		get
		{
			return EDatableType.JumpPointTrriger;
		}
	}
}
