using UnityEngine;

namespace InputSystem
{
    /// <summary>
    /// A platform input source that InputManager asks before UnityEngine.Input. Keys are KeyCode
    /// values as ints.
    /// </summary>
    public interface InputPlugin
    {
        float GetMouseWheelDelta();
        Vector3 GetMouseMoveDelta();
        bool GetKeyDown(int iKeyCode);
        bool GetKey(int iKeyCode);
        bool GetKeyUp(int iKeyCode);
        /// <summary>
        /// Called at the end of each frame to clear the frame's key and mouse states.
        /// </summary>
        void LateUpdate();
        void Destory();
    }
}
