namespace UIEditor.MUI
{
    /// <summary>
    /// Registered for Lua (by reflection); the commit uses none of its members.
    /// </summary>
    public class MScrollNumber
    {
    }
}
