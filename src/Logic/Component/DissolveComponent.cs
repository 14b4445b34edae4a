/*
 * Animates a dissolve effect on an object's materials. StartDissolve stores the fade parameters,
 * switches the owner's original materials into dissolve mode and applies a noise texture. Update
 * then moves the dissolve amount from the start value to the end value over the duration and
 * writes it to the materials. If the main body or materials are not ready yet, Update retries the
 * setup each frame. Recover turns dissolve off and clears the texture, and it also runs when the
 * owner replaces its main body or is released; instances are pooled through GetNewComp and
 * Removed.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using CharacterShader;

namespace Logic.Component
{
    public class DissolveComponent : ComponentBase,IAsynLoadObject
    {
        public static string CompName = "Dissolve";
        /// <summary>
        /// Created on the first GetNewComp call; Recovery and Clear do nothing before then.
        /// </summary>
        private static SimpleObjectPoll<DissolveComponent> s_pool;
        private LogicObjectBase m_lob;
        /// <summary>
        /// Renderer-to-materials map read from the owner's ModelMaterialComponent; the materials in
        /// it are edited in place.
        /// </summary>
        private Dictionary<Renderer, Material[]> m_OData;
        private bool m_IsStart;
        private float m_curAmount;
        private float m_amountOffset;
        private float m_fromAmount;
        private float m_toAmount;
        private float m_startTime;
        private float m_duringTime;
        private Color m_dissColor;
        /// <summary>
        /// True once dissolve has been switched on in the materials; Recover clears it.
        /// </summary>
        private bool m_isDissolve;
        private string m_noiseTxtPath;
        private Texture m_noiseTxt;
        /// <summary>
        /// An all-zero value leaves the material's own texture scale and offset unchanged.
        /// </summary>
        private Vector4 m_noiseTxt_tf = Vector4.zero;  //包含排列和偏移（f~ST, zw~offset）
        /// <summary>
        /// Static loader used when StartDissolve gets only a path. It receives this component, and
        /// a null result leaves the texture unset until AsyncLoadNotify or the noiseTxt setter
        /// supplies one.
        /// </summary>
        public static LoadNosieTxtFun m_loadNosieFun;
        private LogicalMessageNotifyCallback m_OnMainBodyReplace;
        private LogicalMessageNotifyCallback m_OnSelfRelease;
        private float m_passTime;
        private float m_PassRate;
        /// <summary>
        /// When set, a fade that ends exactly at 0 or 1 calls Recover.
        /// </summary>
        private bool m_autoRecovery;
        /// <summary>
        /// Guards SetNosieTxt so the texture is written only once per setup.
        /// </summary>
        private bool m_isSetNosieTxt;

        public delegate Texture LoadNosieTxtFun(string path, DissolveComponent c);

        /// <summary>
        /// Delegates are created once, so AddNotify and RemoveNotify receive the same instances.
        /// </summary>
        public DissolveComponent()
        {
             m_OnMainBodyReplace = OnMainBodyReplace;
             m_OnSelfRelease = OnSelfRelease;
        }


        public static DissolveComponent GetNewComp()
        {
            if (s_pool == null) s_pool = new SimpleObjectPoll<DissolveComponent>();
            return s_pool.GetNode();
        }

        public static void Recovery(ComponentBase comp)
        {
            if (s_pool != null)
            {
                s_pool.RecoverNode(comp as DissolveComponent);
            }
        }

        public static void Clear()
        {
            if (s_pool != null) 
            {
                s_pool.Clear();
            }
        }

        public float CurAmount
        {
            get{ return m_curAmount;}
        }

        public Texture noiseTxt
        {
            get{ return m_noiseTxt; }
            set
            {
                // SetNosieTxt ignores the call once a texture has been applied, so a new value
                // reaches the materials only after Recover or StartDissolve resets that flag.
                m_noiseTxt = value;
                SetNosieTxt();
            }
        }

        public bool AsyncLoadNotify(object resObj, string strFileName, object attachObject)
        {
            // Results for any other file, such as an earlier request, are refused.
            if (strFileName != m_noiseTxtPath) return false;

            m_noiseTxt = resObj as Texture;
            SetNosieTxt();
            return true;
        }

        public void AsyncLoadError(string strFileName, object attachObject, string strErrorInfo)
        {
        }

        protected virtual void OnSelfRelease(System.Object value, System.Object attachParam)
        {
            Recover();
        }

        protected virtual void OnMainBodyReplace(System.Object value, System.Object attachParam)
        {
            Recover();
        }

        public override void Added()
        {
            base.Added();
            this.m_lob = this.m_Owner as LogicObjectBase;
            this.m_lob.AddNotify("MainBodyReplace", m_OnMainBodyReplace, null);
            this.m_lob.AddNotify("SelfRelease", m_OnSelfRelease, null);
        }

        public override void Update()
        {
            if (m_IsStart)
            {
                // The main body may appear after StartDissolve, so material setup is retried each
                // frame until it succeeds.
                if (m_lob.MainBody != null)
                {
                    if (!m_isDissolve)
                    {
                        CreateDissolveData();
                    }

                    if (m_isDissolve && !m_isSetNosieTxt && m_noiseTxt != null)
                    {
                        SetNosieTxt();
                    }
                }

                // From 0 to 1 over 2 s, at 0.5 s the rate is 0.25 and so is the amount. Mathf.Lerp
                // clamps the rate, so later frames hold the end value.
                m_passTime = Time.time - m_startTime;
                m_PassRate = m_passTime / m_duringTime;
                m_curAmount = Mathf.Lerp(m_fromAmount, m_toAmount, m_PassRate);

                // This clamp matters only when the start or end value lies outside 0 to 1.
                if (m_curAmount < 0)
                {
                    m_curAmount = 0;
                }
                if (m_curAmount > 1)
                {
                    m_curAmount = 1;
                }

                SetDissAmount(m_curAmount);

                // The frame that passes the duration still writes the final amount before the fade
                // stops.
                if (m_passTime > m_duringTime)
                {
                    StopDissolve();
                }
            }
        }

        private void SetDissAmount(float amount)
        {
            if (!m_isDissolve) return;
            if (m_OData == null) return;

            foreach (KeyValuePair<Renderer, Material[]> it in m_OData)
            {
                foreach (Material m in it.Value)
                {
                    if (m != null)
                    {
                        m.SetFloat("_DissolveIntensity", amount);
                    }
                }
            }
        }

        public override void Removed()
        {
            Recover();
            base.Removed();
            // Unsubscribes and returns itself to the pool, then resets its fields so the next
            // GetNewComp user starts clean.
            this.m_lob.RemoveNotify("MainBodyReplace", m_OnMainBodyReplace);
            this.m_lob.RemoveNotify("SelfRelease", m_OnSelfRelease);
            Recovery(this);

            m_OData = null;
            m_amountOffset = 0;
            m_fromAmount = 0;
            m_toAmount = 0;
            m_startTime = 0;
            m_duringTime = 0;
            m_dissColor = Color.white;
            m_isDissolve = false;
            m_noiseTxtPath = string.Empty;
            m_noiseTxt = null;
            m_noiseTxt_tf = Vector4.zero;
            m_isSetNosieTxt = false;
            m_lob = null;
        }

        public void StartDissolve(string noiseTxtPath, Texture noiseTxt, uint dissColorUint, float fromAmount, float toAmount, float duringTime, float startAmount, Vector4 colorAnimate, Vector4 disTxt_ST, bool autoRecovery = false)
        {
            // Converts the packed color and passes startAmount on as the border intensity.
            Color dissColor = LogicMathUtil.UintToColor(dissColorUint);
            StartDissolve(noiseTxtPath, noiseTxt, dissColor, fromAmount, toAmount, duringTime, startAmount, colorAnimate, disTxt_ST, autoRecovery);
        }

        public void StartDissolve(string noiseTxtPath, Texture noiseTxt, Color dissColor, float fromAmount, float toAmount, float duringTime, float amountOffset, Vector4 colorAnimate, Vector4 disTxt_ST, bool autoRecovery = false)
        {
            // With neither a path nor a texture, the call is rejected and the earlier state is
            // kept.
            if (string.IsNullOrEmpty(noiseTxtPath) && noiseTxt == null)
            {
                LogSystem.Instance.LogError("=== StartDissolve === erro: noiseTxtPath IsNullOrEmpty & noiseTxt IsNull!!!");
                return;
            }

            m_autoRecovery = autoRecovery;
            m_IsStart = true;
            m_fromAmount = fromAmount;
            m_toAmount = toAmount;
            m_duringTime = duringTime;
            m_startTime = Time.time;
            m_dissColor = dissColor;
            m_amountOffset = amountOffset;
            m_noiseTxtPath = noiseTxtPath;
            m_noiseTxt = noiseTxt;
            m_noiseTxt_tf = disTxt_ST;
            // Reset so the new texture is applied even if an earlier fade had already set one.
            m_isSetNosieTxt = false;

            if (!m_isDissolve)
            {
                CreateDissolveData();
            }
            else
            {
                // Materials already in dissolve mode get only the new border values.
                foreach (KeyValuePair<Renderer, Material[]> it in m_OData)
                {
                    foreach (Material m in it.Value)
                    {
                        if (m != null)
                        {
                            m.SetFloat("_DissolveBorderIntensity", m_amountOffset);
                            m.SetColor("_DissolveBorderColor", m_dissColor);
                        }
                    }
                }
            }

            // Only a path was given, so the loader is asked for the texture.
            if (m_noiseTxt == null && m_loadNosieFun != null)
            {
                m_noiseTxt = m_loadNosieFun(m_noiseTxtPath, this);
            }

            if (m_noiseTxt != null)
            {
                SetNosieTxt();
            }
        }

        private void SetNosieTxt()
        {
            // The texture is set only once per dissolve setup; Recover and StartDissolve clear the
            // flag so a later fade sets it again.
            if (m_isSetNosieTxt || m_noiseTxt == null || !m_isDissolve || m_OData == null) return;

            foreach(KeyValuePair<Renderer, Material[]> it in m_OData)
            {
                foreach(Material m in it.Value)
                {
                    if (m != null)
                    {
                        m.SetTexture("_DissolveMap", m_noiseTxt);
                        if (m_noiseTxt_tf != Vector4.zero)
                        {
                            m.SetTextureScale("_DissolveMap", new Vector2(m_noiseTxt_tf.x, m_noiseTxt_tf.y));
                            m.SetTextureOffset("_DissolveMap", new Vector2(m_noiseTxt_tf.z, m_noiseTxt_tf.w));
                        }
                    }
                }
            }
            m_isSetNosieTxt = true;
        }

        public void Recover()
        {
            // Stops first; StopDissolve clears m_IsStart before it can call Recover, so that
            // nested call returns at once.
            StopDissolve();
            // There is nothing to undo if the materials were never switched into dissolve mode.
            if (!m_isDissolve) return;
            m_isDissolve = false;
            m_isSetNosieTxt = false;
            if (m_OData != null)
            {
                foreach (KeyValuePair<Renderer, Material[]> it in m_OData)
                {
                    foreach (Material m in it.Value)
                    {
                        if (m != null)
                        {
                            // Materials keep their last amount and border values; only the texture
                            // and the dissolve switch are reset.
                            m.SetTexture("_DissolveMap", null);
                            CharacterShaderUtility.SetDissEnable(m, false);
                        }
                    }
                }
            }
        }

        public void StopDissolve()
        {
            // Repeated calls do nothing.
            if (!m_IsStart) return;
            m_IsStart = false;

            // A fade from 1 to 0.5 ends at 0.5, so even with autoRecovery the dissolve stays on
            // the materials.
            if (m_curAmount >= 1f || m_curAmount <= 0f)
            {
                if (m_autoRecovery)
                {
                    Recover();
                }                
            }
        }

        private void CreateDissolveData()
        {
            if (m_isDissolve) return;
            if (m_lob.MainBody == null) return;
            ModelMaterialComponent mmc = m_lob.GetComponent<ModelMaterialComponent>() as ModelMaterialComponent;
            if (mmc == null) return;
            m_OData = mmc.OrignalMatData;
            // An empty material map leaves m_isDissolve false, so Update tries again later.
            if (m_OData.Count == 0) return;
            m_isDissolve = true;

            foreach (KeyValuePair<Renderer, Material[]> it in m_OData)
            {
                foreach (Material m in it.Value)
                {
                    if (m != null)
                    {
                        // Turns dissolve on and writes the border values; SetNosieTxt applies the
                        // noise texture separately.
                        CharacterShaderUtility.SetDissEnable(m, true);
                        m.SetFloat("_DissolveBorderIntensity", m_amountOffset);
                        m.SetColor("_DissolveBorderColor", m_dissColor);
                    }
                }
            }
        }
    }
}
