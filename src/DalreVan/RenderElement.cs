using UnityEngine;

namespace DalreVan
{
    /// <summary>
    /// Base of the components that build and draw their own mesh on their GameObject.
    /// </summary>
    public class RenderElement : MonoBehaviour
    {
    }
}
