/// <summary>
/// Image effect registered for Lua (by reflection); no C# code here uses its members.
/// </summary>
public class AFT_UIBHD
{
}
