using UnityEngine;

/// <summary>
/// The newer bloom image effect; Lua sets its settings as fields (AFT_Bloom_NewWrap).
/// </summary>
public class AFT_Bloom_New : MonoBehaviour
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

    public float quse;
    public float bhd;
    public float threshhold;
    public float intensity;
    public float blurSize;
    public Resolution resolution;
    public int blurIterations;
    public BlurType blurType;
    public Shader fastBloomShader;
}
