/*
 * Declares a GraphicRaycaster subclass that adds no behaviour of its own.
 */
using UnityEngine.UI;
namespace UI.UICtrl
{
    public class UIRaycaster : GraphicRaycaster
    {
        public UIRaycaster()
        {
        }
    }
}
