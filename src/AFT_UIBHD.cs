/// <summary>
/// Image effect registered for Lua (by reflection); the commit uses none of its members.
/// </summary>
public class AFT_UIBHD
{
}
