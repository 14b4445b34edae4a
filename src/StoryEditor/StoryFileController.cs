namespace StoryEditor
{
    /// <summary>
    /// Registered for Lua (by reflection) beside StoryController; the commit uses none of its members.
    /// </summary>
    public class StoryFileController
    {
    }
}
