using UnityEngine;

namespace Trigger
{
    /// <summary>
    /// Zip-line start built from a SlipPointTrriger row: keeps the slide data and the loaded
    /// models, and forwards OnTriggerEnter/Exit of its collider to the handlers GameTrrigerManager
    /// sets.
    /// </summary>
    public class SlipPointTrriger : MonoBehaviour
    {
        public delegate void TriggerEnterFunc(int slipID, int sceneID, Collider other, Vector3 startPos, Vector3 toPos, Vector3 landPos,
            float jumpDuring, float slipTime, float landDuring, int speedType, float uniformSpeed, float acceleration, float maxSpeed, int curveID,
            GameObject hook, string effectSparkRes, string effectWindRes, string effectLandRes);
        public delegate void TriggerLeaveFunc(int slipID, int sceneID, Collider other);

        public static TriggerEnterFunc s_TriggerEnterFunc = null;
        public static TriggerLeaveFunc s_TriggerLeaveFunc = null;

        public int SlipID;
        public int SceneID;
        public string startRes;
        public string toRes;
        public string slipLineRes;
        public string hookRes;
        public Vector3 startOffset;
        /// <summary>
        /// Guide points the line runs between: the land points plus their offsets.
        /// </summary>
        public Vector3 startPos;
        public Vector3 toOffset;
        public Vector3 toPos;
        public Vector3 landPos;
        public int speedType;
        public float uniformSpeed;
        public float acceleration;
        public float maxSpeed;
        public int curveID;
        public float jumpDuring;
        public float landDuring;
        public float slipTime;
        public string effectSparkRes;
        public string effectWindRes;
        public string effectLandRes;
        public GameObject startGo;
        public GameObject toGo;
        public GameObject lineGo;
        /// <summary>
        /// Template of the hook; every slide clones it.
        /// </summary>
        public GameObject hookGo;

        public static bool IsSlipPointTrriger(GameObject go)
        {
            return go != null && go.GetComponent<SlipPointTrriger>() != null;
        }

        private void OnTriggerEnter(Collider other)
        {
            if (s_TriggerEnterFunc != null) s_TriggerEnterFunc(SlipID, SceneID, other, startPos, toPos, landPos, jumpDuring, slipTime, landDuring,
                speedType, uniformSpeed, acceleration, maxSpeed, curveID, hookGo, effectSparkRes, effectWindRes, effectLandRes);
        }

        private void OnTriggerExit(Collider other)
        {
            if (s_TriggerLeaveFunc != null) s_TriggerLeaveFunc(SlipID, SceneID, other);
        }
    }
}
