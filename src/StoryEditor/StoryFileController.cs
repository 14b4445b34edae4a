namespace StoryEditor
{
    /// <summary>
    /// Registered for Lua (by reflection) beside StoryController; no C# code here uses its members.
    /// </summary>
    public class StoryFileController
    {
    }
}
