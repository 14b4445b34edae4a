/*
 * Scene event trigger entry extending GameTrrigerBase; EDatableType returns SceneEvectTrriger.
 */
using UnityEngine;

public class SceneEvectTrrigerData : GameTrrigerBase,IDataTableBase {
	public int id;
	public string eventName;
	
	
	public EDatableType EDatableType
	{
		get
		{
			return EDatableType.SceneEvectTrriger;
		}
	}
}
