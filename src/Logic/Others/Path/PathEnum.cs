/*
 * Declares how a path repeats and where the follower faces, plus slip speed profiles for triggers.
 */
namespace Logic.Others.Path
{
    public enum PathLoopType
    {
        PingPong,
        Loop,
        Once
    }

    public enum PathLookType
    {
        FollowPath,
        LookAt,
        Fixed
    }
}

namespace Trigger
{
    public enum ESlipSpeedType
    {
        uniformSpeed,
        acceleration,
        curve,
        count
    }
}
