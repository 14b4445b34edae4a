/*
 * Fades the main camera's image toward or away from a grayscale shader effect over time. Instance
 * finds or adds the component on the main camera, Applay records the start time, duration and
 * direction, and OnRenderImage turns elapsed time into a 0–1 shader strength each frame.
 */
using UnityEngine;
	public partial class PostGrayEffect : MonoBehaviour
	{
        public static PostGrayEffect Instance
        {
            get
            {
                // Camera.main must exist on first access.
                if (s_Instance == null)
                {
                    s_Instance = Camera.main.gameObject.GetComponent<PostGrayEffect>();
                    if (s_Instance == null)
                    {
                        s_Instance = Camera.main.gameObject.AddComponent<PostGrayEffect>();
                    }
                }

                return s_Instance;
            }
        }

        public void Applay(float fDelayTime, bool bGray)
        {
            m_fFadeTime = Time.time;
            m_fDelayTime = fDelayTime;
            m_bGray = bGray;
        }

        protected void OnDisable()
        {
            if (m_GrayMaterial)
            {
                DestroyImmediate(m_GrayMaterial);
            }
        }

        protected void Start()
		{
			// Disable if we don't support image effects
			if (!SystemInfo.supportsImageEffects)
			{
				enabled = false;
				return;
			}
		}

        void OnDestroy()
        {
            s_Instance = null;
        }
        

		void OnRenderImage (RenderTexture source, RenderTexture destination){

            if (m_GrayMaterial == null)
            {
                Shader shader = Shader.Find("Hidden/PostGraysEffect");
                if (shader != null)
                {
                    m_GrayMaterial = new Material(Shader.Find("Hidden/PostGraysEffect"));
                    // The material is hidden and not saved with the scene, so OnDisable destroys
                    // it explicitly.
                    m_GrayMaterial.hideFlags = HideFlags.HideAndDontSave;
                }
                
            }

            // For example, Applay(2, true) then one second later gives 0.5, and two seconds or
            // more clamps to 1.
            float fStrengh = Mathf.Clamp01((Time.time - m_fFadeTime) / m_fDelayTime);

            if(!m_bGray)
            {
                fStrengh = 1.0f - fStrengh;
                // A finished fade-out destroys this component, and OnDestroy clears s_Instance so
                // the next Instance access adds a new one.
                if (fStrengh == 0)
                    DestroyImmediate(this);
            }
            

            if (m_GrayMaterial != null)
            {

                
                m_GrayMaterial.SetFloat("_Strength", fStrengh);
                Graphics.Blit(source, destination, m_GrayMaterial);
            }
            else
            {
                // Without the shader, the image passes through unchanged.
                Graphics.Blit(source, destination);
            }

            
		}
	
	}
