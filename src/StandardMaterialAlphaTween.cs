/// <summary>
/// Registered for Lua (by reflection); no C# code here uses its members.
/// </summary>
public class StandardMaterialAlphaTween
{
}
