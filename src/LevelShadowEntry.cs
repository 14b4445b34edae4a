/// <summary>
/// Entry of "TableData.LevelShadowTable" with plain public fields; EDatableType returns
/// LevelShadow, which DataTableUtils maps back to this class.
/// </summary>
public class LevelShadowEntry : IDataTableBase
{
	public int id;
	public int type;
	public string projectorAngle;
	public float factor;
	public float bulerWidth;
	public float width;
	public float radius;
	public uint segment;
	public float refreshTime;
	public float refreshDis;
	public int maxCount;
	public int need3Sphere;
	
	public EDatableType EDatableType
	{
		get
		{
			return EDatableType.LevelShadow;
		}
	}
}
