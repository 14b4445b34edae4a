using UnityEngine;

/// <summary>
/// 巡逻数据
/// </summary>
namespace Logic.Other.Patrol
{
    /// <summary>
    /// Plain field container for one patrol route. Paths, PathData and Rates stay null until
    /// assigned; Duration and Delay start at zero.
    /// </summary>
    public class PatrolData
    {
        /// <summary>
        /// 缓动类型
        /// </summary>
        public EEaseType EaseType;

        /// <summary>
        /// 数据点坐标
        /// </summary>
        public Vector3[] Paths = null;

        public Vector3[] PathData = null;

        /// <summary>
        /// 每个数据点的时间[0,1]之间
        /// </summary>
        public float[] Rates = null;

        /// <summary>
        /// 持续时间
        /// </summary>
        public float Duration = 0f;

        /// <summary>
        /// 播放延迟
        /// </summary>
        public float Delay = 0f;

        /// <summary>
        /// 巡逻线类型
        /// </summary>
        public EPatrolLineType LineType = EPatrolLineType.Line;
    }
}
