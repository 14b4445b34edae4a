/*
 * One entry of the camera trigger table, built by DataTableUtils for CameraTrriger; it extends
 * GameTrrigerBase and its EDatableType property always returns CameraTrriger.
 */
using UnityEngine;

public class CameraTrrigerData : GameTrrigerBase,IDataTableBase
{
	public int id;
	public float TotalTime;
	public float DistFactorMin;
	public float DistFactorMax;
	public float FollowPitchMin;
	public float FollowPitchMax;
	public float FollowEulerY;
	public float FollowFactor;
	public float FollowOffsetMinY;
	public float FollowOffsetMaxY;
	public EEaseType easeType;
	
	public EDatableType EDatableType
	{
		get
		{
			return EDatableType.CameraTrriger;
		}
	}
}
