/// <summary>
/// Entry of "TableData.LevelTransportTable" with plain public fields; EDatableType always returns
/// LevelTransport, which DataTableUtils maps back to this class.
/// </summary>
public class LevelTransportEntry : IDataTableBase
{
	public int id;
	public int fromID;
	public string destID;
	public float xPos;
	public float yPos;
	public int iLevel;
	public int ResPath;
	public float BodySizeX;
	public float BodySizeZ;
	public float BodySizeY;
	public float BodyNameHeight;
	public float fYangle;
	public float offSetY;
	
	public EDatableType EDatableType
	{
		get
		{
			return EDatableType.LevelTransport;
		}
	}
}
