/*
 * RawImage with nothing added; UDrawer derives from it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.UGUI
{
    public class URawImage : RawImage
    {
    }
}
