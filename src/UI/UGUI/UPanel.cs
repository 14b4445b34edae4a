/*
 * UGraphicCon with nothing added, so it also draws no geometry.
 */
using UnityEngine;
using UI.UGUI;

namespace UI.UGUI
{
    public class UPanel : UGraphicCon
    {
    }
}
