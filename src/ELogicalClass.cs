/// <summary>
/// String tags that constructors and SetClassType assign to m_eClass to tell the kinds of logical
/// scene objects apart.
/// </summary>
public class ELogicalClass
{
    public static string Base = "Base";   
    public static string Monster = "Monster";   
    public static string Boss = "Boss";

    public static string background = "background";
    public static string Pets = "Pets";
    public static string Npc = "Npc";
    public static string Player = "Player";
    public static string Portal = "Portal";
    public static string GroundItem = "GroundItem";
    public static string Sprite = "Sprite";
    public static string UIObject = "UIObject";
}
