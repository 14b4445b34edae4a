/*
 * Declares how a patrol repeats its route and how its patrol points are chosen.
 */
namespace Logic.Other.Patrol
{
    public enum EPatrolLoopType
    {
        PingPong,
        Loop,
        Once
    }

    public enum EPatrolLineType
    {
        Line,   // 指定轴向随机巡逻
        Surface,    // 随机曲面巡逻
        Fixed,  // 定点巡逻
    }
}
