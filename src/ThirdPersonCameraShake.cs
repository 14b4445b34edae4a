/// <summary>
/// Registered for Lua (by reflection) beside ThirdPersonCamera; the commit uses none of its members.
/// </summary>
public class ThirdPersonCameraShake
{
}
