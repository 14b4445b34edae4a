/*
 * Compares blocks by value: two are equal only when all four state strings match, and the hash
 * joins the four so equal blocks hash alike.
 */
using System;

namespace UI.MUI
{
    /// <summary>
    /// One value (a colour or font id) per selectable state; null where the state has none.
    /// </summary>
    [Serializable]
    public struct StateBlock
    {
        /// <summary>
        /// All four states are null, so == against it is true only for a block with no state set.
        /// </summary>
        public static StateBlock emptyStateBlock = new StateBlock();

        public string normalState;
        public string highlightedState;
        public string pressedState;
        public string disabledState;

        public static bool operator ==(StateBlock a, StateBlock b)
        {
            return a.normalState == b.normalState && a.highlightedState == b.highlightedState
                && a.pressedState == b.pressedState && a.disabledState == b.disabledState;
        }

        public static bool operator !=(StateBlock a, StateBlock b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is StateBlock && this == (StateBlock)obj;
        }

        public override int GetHashCode()
        {
            // Null parts join as empty text, so null and empty states hash alike though == tells
            // them apart.
            return (normalState + "|" + highlightedState + "|" + pressedState + "|" + disabledState).GetHashCode();
        }
    }
}
