/// <summary>
/// Screen blur image effect registered for Lua (by reflection); no C# code here uses its members.
/// </summary>
public class AFTScreenBlur
{
}
