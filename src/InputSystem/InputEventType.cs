using UnityEngine;

namespace InputSystem
{
    /// <summary>
    /// Events InputEventManager raises each frame. The Event_* names are the same values under
    /// the names LocalPlayerInput uses.
    /// </summary>
    public enum InputEventType
    {
        LeftMouseDown,
        LeftMouseUp,
        LeftMouseDoubleClick,
        /// <summary>
        /// Left button held.
        /// </summary>
        LeftMouse,
        RightMouseDown,
        RightMouseUp,
        RightMouseDoubleClick,
        RightMouse,
        MouseMove,
        TouchDown,
        TouchUp,
        TouchMoved,
        TouchStationary,
        /// <summary>
        /// The number of touches on the screen changed.
        /// </summary>
        TouchChange,

        Event_MouseLeftButtonDown = LeftMouseDown,
        Event_MouseLeftButtonUp = LeftMouseUp,
        Event_MouseRightButtonUp = RightMouseUp,
        Event_LeftButton = LeftMouse,
    }

    /// <summary>
    /// iTouch is the touch index for touch events, 0 for mouse events. Returning 0 stops the
    /// event from reaching the handlers after this one.
    /// </summary>
    public delegate int InputEvent(InputEventType type, int iTouch);

    public delegate void OnKeyEvent(KeyCode code);
}
