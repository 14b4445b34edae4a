/*
 * Unity calls OnTriggerEnter and OnTriggerExit when another collider crosses this object's trigger
 * collider. Each hands this component's stored values to a static handler, or does nothing if none
 * is set. Leaving sends only the scene id, blend time and this object.
 */
using UnityEngine;

namespace Trigger
{
    /// <summary>
    /// Camera area built from a CameraTrriger row: forwards OnTriggerEnter/Exit of its collider,
    /// with the follow settings to blend to, to the handlers GameTrrigerManager sets.
    /// </summary>
    public class CameraTrigger : MonoBehaviour
    {
        public delegate void TriggerEnterFunc(int sceneID, GameObject go, Collider other, float totalTime, float distFactorMin, float distFactorMax,
            float followPitchMin, float followPitchMax, float followOffsetMinY, float followOffsetMaxY, float followEulerY, float followFactor, EEaseType easeType);
        public delegate void TriggerLeaveFunc(int sceneID, float totalTime, GameObject go, Collider other);

        /// <summary>
        /// Static, so one handler pair serves every CameraTrigger in the scene.
        /// </summary>
        public static TriggerEnterFunc s_TriggerEnterFunc = null;
        public static TriggerLeaveFunc s_TriggerLeaveFunc = null;

        public int SceneID;
        public float TotalTime;
        public float DistFactorMin;
        public float DistFactorMax;
        public float FollowPitchMin;
        public float FollowPitchMax;
        public float FollowEulerY;
        public float FollowFactor;
        public float FollowOffsetMinY;
        public float FollowOffsetMaxY;
        public EEaseType easeType;

        private void OnTriggerEnter(Collider other)
        {
            // Any collider fires this, since nothing here filters other. The offsets go before
            // FollowEulerY to match the delegate's order, not the field order.
            if (s_TriggerEnterFunc != null) s_TriggerEnterFunc(SceneID, gameObject, other, TotalTime, DistFactorMin, DistFactorMax,
                FollowPitchMin, FollowPitchMax, FollowOffsetMinY, FollowOffsetMaxY, FollowEulerY, FollowFactor, easeType);
        }

        private void OnTriggerExit(Collider other)
        {
            // gameObject names the area being left; ResetParam blends back only for the trigger in
            // use.
            if (s_TriggerLeaveFunc != null) s_TriggerLeaveFunc(SceneID, TotalTime, gameObject, other);
        }
    }
}
