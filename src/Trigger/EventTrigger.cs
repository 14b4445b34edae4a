using UnityEngine;

namespace Trigger
{
    /// <summary>
    /// Scene-event area built from a SceneEvectTrriger row: forwards OnTriggerEnter/Exit of its
    /// collider, with the event name, to the handlers GameTrrigerManager sets.
    /// </summary>
    public class EventTrigger : MonoBehaviour
    {
        public delegate void TriggerFunc(string sceneID, Collider other, string eventName);

        public static TriggerFunc s_TriggerEnterFunc = null;
        public static TriggerFunc s_TriggerLeaveFunc = null;

        public string SceneID = string.Empty;
        public string EventName = string.Empty;

        private void OnTriggerEnter(Collider other)
        {
            if (s_TriggerEnterFunc != null) s_TriggerEnterFunc(SceneID, other, EventName);
        }

        private void OnTriggerExit(Collider other)
        {
            if (s_TriggerLeaveFunc != null) s_TriggerLeaveFunc(SceneID, other, EventName);
        }
    }
}
