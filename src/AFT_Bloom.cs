using UnityEngine;

/// <summary>
/// Bloom image effect of the camera. Lua reaches it by reflection and uses its two enums through
/// their wraps; the stand-in draws nothing.
/// </summary>
public class AFT_Bloom : MonoBehaviour
{
    public enum Resolution
    {
        Low,
        High,
    }

    public enum BlurType
    {
        Standard,
        Sgx,
    }
}
