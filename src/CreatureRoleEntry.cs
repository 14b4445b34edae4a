/// <summary>
/// Entry of "TableData.CreatureRoleTable" with plain public fields; EDatableType always returns
/// CreatureRole, which DataTableUtils maps back to this class.
/// </summary>
public class CreatureRoleEntry : IDataTableBase
{
	public int id;
	public int Race;
	public int Gender;
	public string Name;
	public int ResPathID;
	public float BodyHeight;
	public float StepSpeed;
	public string RaceState;
	public string HeaderIconPath;
	public int BodyItem;
	public int WeaponItem;
	public int HelmetItem;
	public int ScapulaItem;
	
	public EDatableType EDatableType
	{
		get
		{
			return EDatableType.CreatureRole;
		}
	}
}
