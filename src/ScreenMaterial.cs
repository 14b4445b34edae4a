/*
 * Runs a material over the camera image as a full-screen effect for a given number of seconds.
 * SetMaterial enables the component and starts the clock, and Update drops the material and
 * disables the component once that time has passed. OnRenderImage blits through the material, or
 * copies the image unchanged when there is none.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class ScreenMaterial : MonoBehaviour
{

    protected float m_fPreTime;
	public Material m_mtMatrial = null;
    protected float m_fRunTime;
    private bool m_bMaterialSet = false;

    public void Start()
    {
        // If SetMaterial already ran before Start, this flag keeps the component enabled.
        if (!m_bMaterialSet)
        {
            this.enabled = false;
        }
    }
    public void SetMaterial(Material mat, float time)
    {
        this.enabled = true;
        m_bMaterialSet = true;

        m_fPreTime = Time.time;

        m_fRunTime = time;
        m_mtMatrial = mat;
    }
    public void Update()
    {
        if (Time.time - m_fPreTime > m_fRunTime)
        {
            m_mtMatrial = null;
            this.enabled = false;
        }
    }

    private void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
    {
		if (m_mtMatrial != null)
        {
            Graphics.Blit(sourceTexture, destTexture, m_mtMatrial);
        }
        else
        {
            Graphics.Blit(sourceTexture, destTexture);
        }
    }
}
