using UnityEngine;

namespace Trigger
{
    /// <summary>
    /// Jump point built from a JumpPointTrriger row: forwards OnTriggerEnter/Exit of its collider,
    /// with its jump data, to the handlers GameTrrigerManager sets.
    /// </summary>
    public class JumpPointTrigger : MonoBehaviour
    {
        public delegate void TriggerEnterFunc(int id, string sceneID, Collider other, Vector3 startPoint, Vector3 endPoint, float totleTime, Vector3 forward, float gravity);
        public delegate void TriggerLeaveFunc(int id, string sceneID, Collider other);

        public static TriggerEnterFunc s_TriggerEnterFunc = null;
        public static TriggerLeaveFunc s_TriggerLeaveFunc = null;

        public int id;
        /// <summary>
        /// '|'-separated level ids; empty matches every level.
        /// </summary>
        public string SceneID = string.Empty;
        public Vector3 startPoint;
        public Vector3 endPoint;
        public Vector3 startForward;
        public float totleTime;
        public float gravity;
        public float detalTime;
        public int maxNode;

        public static bool IsJumpPointTrigger(GameObject go)
        {
            return go != null && go.GetComponent<JumpPointTrigger>() != null;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (s_TriggerEnterFunc != null) s_TriggerEnterFunc(id, SceneID, other, startPoint, endPoint, totleTime, startForward, gravity);
        }

        private void OnTriggerExit(Collider other)
        {
            if (s_TriggerLeaveFunc != null) s_TriggerLeaveFunc(id, SceneID, other);
        }
    }
}
