/*
 * Entry of "TableData.SlippointtrrigerDataTable" whose EDatableType returns SlipPointTrriger.
 * Unlike the jump, camera and scene event trigger entries, it does not extend GameTrrigerBase.
 */
using UnityEngine;

public class SlipPointTrrigerData : IDataTableBase
{
	public int id;
	public int sceneID;
	public string startRes;
	public string toRes;
	public string slipLineRes;
	/// <summary>
	/// Positions, offsets, the collider center and the radius are stored as strings, so whatever
	/// reads them must parse them.
	/// </summary>
	public string startLandPos;
	public string startOffset;
	public string toLandPos;
	public string toOffset;
	public string landPos;
	public int speedType;
	public float uniformSpeed;
	public float acceleration;
	public float maxSpeed;
	public int curveID;
	public float jumpDuring;
	public float landDuring;
	public float slipDuring;
	public string colliderCenter;
	public string sphereRadius;
	public string hookRes;
	public string effectSparkRes;
	public string effectWindRes;
	public string effectLandRes;
	
	public EDatableType EDatableType
	{
		get
		{
			return EDatableType.SlipPointTrriger;
		}
	}
	
}
