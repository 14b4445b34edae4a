/*
 * Maps each EDatableType to a new empty entry object, a table name string, or the entry's
 * System.Type through three parallel switches. The three must stay in step: a new table kind needs
 * a case in each, plus an entry class whose EDatableType property returns that kind. An unmatched
 * kind logs an error and yields null rather than throwing, so callers have to check for null.
 */
using System;
using UnityEngine;

public class DataTableUtils
{
	/// <summary>
	/// For each of the eleven listed kinds, the new object's EDatableType property returns the same
	/// kind that was passed in, so kind and entry round-trip.
	/// </summary>
	public static IDataTableBase GetDataTable(EDatableType type)
	{
		switch(type)
		{
		case EDatableType.CameraTrriger:
			return new CameraTrrigerData();
		case EDatableType.CreatureNpc:
			return new CreatureNpcEntry();
		case EDatableType.CreatureRole:
			return new CreatureRoleEntry();
		case EDatableType.JumpPointTrriger:
			return new JumpPointTrrigerData();
		case EDatableType.LevelMap:
			return new LevelMapEntry();
		case EDatableType.LevelShadow:
			return new LevelShadowEntry();
		case EDatableType.LevelTransport:
			return new LevelTransportEntry();
		case EDatableType.NpcannularData:
			return new NpcannularDataEntry();
		case EDatableType.SceneEvectTrriger:
			return new SceneEvectTrrigerData();
		case EDatableType.SlipHandOffSet:
			return new SlipHandOffSetData();
		case EDatableType.SlipPointTrriger:
			return new SlipPointTrrigerData();
		default:
			LogSystem.Instance.LogError("Get datatable from type error.");
			return null;
		}
	}
	
	/// <summary>
	/// Table names don't follow the enum names. For example, CameraTrriger gives
	/// "TableData.CameraeventtrrigerDataTable" and SlipHandOffSet gives
	/// "TableData.SlippointtrrigerHandoffsetTable", so they can't be built from the enum's
	/// ToString().
	/// </summary>
	public static string GetNameFromType(EDatableType type)
	{
		switch(type)
		{
		case EDatableType.CameraTrriger:
			return ("TableData.CameraeventtrrigerDataTable");
		case EDatableType.CreatureNpc:
			return ("TableData.CreatureNpcTable");
		case EDatableType.CreatureRole:
			return ("TableData.CreatureRoleTable");
		case EDatableType.JumpPointTrriger:
			return ("TableData.JumppointtrrigerDataTable");
		case EDatableType.LevelMap:
			return ("TableData.LevelMapTable");
		case EDatableType.LevelShadow:
			return ("TableData.LevelShadowTable");
		case EDatableType.LevelTransport:
			return ("TableData.LevelTransportTable");
		case EDatableType.NpcannularData:
			return ("TableData.NpcannularDataTable");
		case EDatableType.SceneEvectTrriger:
			return ("TableData.SceneeventtrrigerDataTable");
		case EDatableType.SlipHandOffSet:
			return ("TableData.SlippointtrrigerHandoffsetTable");
		case EDatableType.SlipPointTrriger:
			return ("TableData.SlippointtrrigerDataTable");
		default:
			LogSystem.Instance.LogError("Get name from type error.");
			return (null);
		}
	}
	
	/// <summary>
	/// Returns the same classes GetDataTable instantiates, without creating one; its default case
	/// logs the same text as GetNameFromType.
	/// </summary>
	public static Type GetTypeFromType(EDatableType type)
	{
		switch(type)
		{
		case EDatableType.CameraTrriger:
			return typeof(CameraTrrigerData);
		case EDatableType.CreatureNpc:
			return typeof(CreatureNpcEntry);
		case EDatableType.CreatureRole:
			return typeof(CreatureRoleEntry);
		case EDatableType.JumpPointTrriger:
			return typeof(JumpPointTrrigerData);
		case EDatableType.LevelMap:
			return typeof(LevelMapEntry);
		case EDatableType.LevelShadow:
			return typeof(LevelShadowEntry);
		case EDatableType.LevelTransport:
			return typeof(LevelTransportEntry);
		case EDatableType.NpcannularData:
			return typeof(NpcannularDataEntry);
		case EDatableType.SceneEvectTrriger:
			return typeof(SceneEvectTrrigerData);
		case EDatableType.SlipHandOffSet:
			return typeof(SlipHandOffSetData);
		case EDatableType.SlipPointTrriger:
			return typeof(SlipPointTrrigerData);
		default:
			LogSystem.Instance.LogError("Get name from type error.");
			return (null);
		}
	}
}
