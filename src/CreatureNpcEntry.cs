/*
 * Entry of the table DataTableUtils names "TableData.CreatureNpcTable". Its fields are plain
 * public values with no logic of their own. EDatableType always returns CreatureNpc, the same kind
 * DataTableUtils uses to create this class, so the entry and its kind stay paired both ways.
 */
using UnityEngine;

public class CreatureNpcEntry : IDataTableBase
{
	public int id;
	public string ShowName;
	public int npcType;
	public int Race;
	public int Gender;
	public int BirthMap;
	public Vector3 BirthPosition;
	public float BirthYaw;
	public float xPos;
	public float yPos;
	public int Grade;
	public int ResPathID;
	public string HeadIcoPath;
	public int TargetInfoType;
	public float BodyHeight;
	public float MoveVelocity;
	public float RunVelocity;
	public int HP;
	public int MP;
	public string RaceState;
	public string HeaderIconPath;
	public string BodyIconPath;
	public int LinkID;
	public float Volume;
	public string Title;
	public string Dialog;
	public int NoSelect;
	public int CanCollect;
	public int ShowAura;
	public float AuraSize;
	public int hurtPointType;
	public string hurtPointIDs;
	
	public EDatableType EDatableType
	{
		get
		{
			return EDatableType.CreatureNpc;
		}
	}
}
