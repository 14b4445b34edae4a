/// <summary>
/// Registered for Lua (by reflection) beside ThirdPersonCamera; no C# code here uses its members.
/// </summary>
public class ThirdPersonCameraShake
{
}
