// Stand-in for the Unity engine (a host that is not rebuilt): the Space enum (world or local coordinates).
namespace UnityEngine
{
    public enum Space
    {
        World = 0,
        Self = 1
    }
}
