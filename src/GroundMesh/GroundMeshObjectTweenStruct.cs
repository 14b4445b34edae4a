/*
 * Holds the timing, easing and value range for one ground mesh tween, plus an attached string.
 */
using UnityEngine;

namespace GroundMesh
{
    internal struct GroundMeshObjectTweenStruct
    {
        public EEaseType m_easeType;
        public float m_BeginTime;
        public float m_Duration;
        public float m_FromValue;
        public float m_ToValue;
        public string m_dataStr;
    };
}
