/*
 * Adds graphic control on top of the interactive base: RGB and alpha, raycast target, native
 * sizing, a mesh effect chosen by config ID, and a material chosen from color type, additive
 * blending, alpha split and corner rounding. While a skin loads, the graphic is hidden with alpha
 * 0 unless the loading skin is shown. The alpha saved in m_originalAlpha is restored once the
 * loaded or error skin appears. Changing the color type, rounding or blending rebuilds the
 * material through RefreshMaterial.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UI.UGUI;
using UI.UICtrl;
using UI.UIRes;
using UI.UiCfg;
using UI.UiEvent;
using UI.UiEffect;

namespace UI.MUI
{
	public class MUIGraphicBase : MUIInterActiveBase
	{
		[SerializeField]
		protected Graphic m_graphic;
		
		[SerializeField]
		protected bool m_autoAjustSize = false;

		[SerializeField]
		protected string m_uiEffectID = null;

		[SerializeField]
		protected BaseMeshEffect m_uiEffectComp =null;
		public static string UiEffectCfgTag ="UiEffectCfgs";

		[SerializeField]
		protected float m_originalAlpha = 1f;

		protected override void Awake() {
			base.Awake();
			RefreshUiEffectID();
		}
		protected override void OnAwake() {
			base.OnAwake();
			if (m_graphic==null) 
				m_graphic =GetComponent<Graphic>();
			// Effect components are found through the IUiEffectComp interface; one that is not a
			// BaseMeshEffect gives null.
			if (m_uiEffectComp==null) 
			   m_uiEffectComp = GetComponent<IUiEffectComp>() as BaseMeshEffect;
		}
		protected override void PrepareForLoad() {
			base.PrepareForLoad();
			// Saves the alpha only when not already loading, so a second load does not record the
			// 0 set while the graphic was hidden.
			if (m_graphic!=null&&!isLoading)
				m_originalAlpha=graphicAlpha;
		}
		protected override void TryShowLoadingSkin() {
			base.TryShowLoadingSkin();
			// Hides the graphic during loading unless a loading skin is meant to be shown.
			SetGraphicAlpha(isLoadingSkinShow? m_originalAlpha:0);
		}
		protected override void TryShowLoadErrorSkin() {
			base.TryShowLoadErrorSkin();
			SetGraphicAlpha(m_originalAlpha);
		}
		protected override void TryShowLoadedSkin() {
			base.TryShowLoadedSkin();
			SetGraphicAlpha(m_originalAlpha);
		}
		protected override void SetShowSkinResData(ResData resData) {
			base.SetShowSkinResData(resData);
			// The material and native size are refreshed for the newly set resource.
			RefreshMaterial();
			TrySetNativeSize();
		}

		#region Color & Alpha
		public virtual Color rgb {
			get{
			     return m_graphic.color;    
			}
			set{
				// Keeps the current alpha, so only the RGB part changes.
				m_graphic.color =new Color(value.r,value.g,value.b,m_graphic.color.a);
			}
		}
		public virtual string rgbStr {
			get{
				return UIUtil.ColorToStr(rgb);
			}
			set{
				rgb=UIUtil.NewColor(value);
			}
		}
		public virtual int rgbInt {
			get{
				return UIUtil.ColorToInt(rgb);
			}
			set{
				rgb=UIUtil.NewColor(value);
			}
		}
		public virtual bool raycastTarget {
			get{
				return m_graphic!=null&& m_graphic.raycastTarget;   
			}
			set{
				m_graphic.raycastTarget=value;
			}
		}
		public virtual string raycastTargetStr {
			get{
			  return ConvertBoolToStr(raycastTarget);
			}
			set{
			   m_graphic.raycastTarget=ConvertStrToBool(value);
			}
		}
	
		public virtual float graphicAlpha {
			get{
				return  m_graphic.color.a;
			}
			set{
			    // Stores the value as the alpha to restore. It is applied now only if the graphic
			    // is not hidden for loading; otherwise the loaded skin applies it later.
			    m_originalAlpha =value;
				if (!isLoading ||isLoadingSkinShow)
			       SetGraphicAlpha(m_originalAlpha);
			}
		}
		public virtual bool graphicVisible {
			get{
				// Counts as visible if either the alpha is above 0 or the graphic takes raycasts.
				return (graphicAlpha>0||raycastTarget);
			}
			set{
				// True gives alpha 1 with raycasts on; false gives alpha 0 with raycasts off.
				graphicAlpha=value ?1:0;
				raycastTarget=value;
			}
		}
		protected virtual void SetGraphicAlpha(float v) {
			if (m_graphic==null){
				return;
			}
			m_graphic.color=new Color(m_graphic.color.r,m_graphic.color.g,m_graphic.color.b,v);
		}
		public virtual bool autoAjustSize {
			get{
				return m_autoAjustSize;
			}
			set{
				m_autoAjustSize=value;
				TrySetNativeSize();
			}
		}
		protected virtual void TrySetNativeSize() {
			if (autoAjustSize)
				SetNativeSize();
		}
		public virtual void SetNativeSize() {
			if (m_graphic==null) 
				return;
			m_graphic.SetNativeSize();
		}
		

		#endregion


		#region shader
		protected float conerRoundRate = 0;
		protected Vector4 uvMinMax =new Vector4(0,0,1,1);
		/// <summary>
		/// Only rounded-corner materials are kept in m_dynMat. The previous one is destroyed when
		/// replaced, and shared materials from matCtrl are never stored there.
		/// </summary>
		public virtual void RefreshMaterial() {
			if (m_graphic==null) 
				return;
		  Material mat = CalcMaterial();
		  m_graphic.material= mat;
		  if (m_dynMat!=null && m_dynMat!=mat)
			  Destroy(m_dynMat);
		  m_dynMat = conerRoundRate>0 ? mat : null;
		}
		private Material m_dynMat = null;
		protected virtual Material CalcMaterial() {
			Material mat = null;
			// Rounding sets per-object UV bounds on the material, so it gets its own instance
			// instead of a shared one.
			if (conerRoundRate >0){
				mat= new Material (CalcShader());
			   mat.name+="Dyn";
				RefreshMatPro(mat);
			}else{
			// For example, gray (1) with additive blending gives the key 1 | Add. With no color
			// type, no split and no blending, the key stays 0 and mat stays null.
			int pipleMasKey= 0;
			if (m_colorType!=UiColorType.none)
				pipleMasKey= ((int)m_colorType);
			if (m_blendAdd)
				pipleMasKey |=(int)UIShaderEft.ShaderEft.Add;
			if (alphaSplit||pipleMasKey>0) {
				// Shared materials are cached in matCtrl by flag and key, and their properties are
				// set only when the material is first created.
				string shFlag = alphaSplit ?alphaTextureFlag: IU.matCtrl.MaterialCommonFlag;
				mat= IU.matCtrl.GetMaterial(shFlag,pipleMasKey);
				if (mat==null) {
					mat=IU.matCtrl.AddMaterial(shFlag, pipleMasKey,CalcShader());
					RefreshMatPro(mat);
				}
			}
			}
			return mat;
		}
		protected virtual Shader CalcShader() {
			string shName = null;
			// With no effect needed, shName stays null. Otherwise it is the effect shader name
			// plus Add1 for additive blending and As1 for alpha split.
			if (m_colorType!=UiColorType.none||conerRoundRate>0||m_blendAdd||alphaSplit) 
			   shName=IU.matCtrl.ShaderName_UIEft+(m_blendAdd?"Add1":"")+(alphaSplit ?"As1":"");
			return IU.matCtrl.GetShaderByName(shName);
		}
		protected virtual void RefreshMatPro(Material mat) {
			if (mat==null) 
				return;
			if (alphaSplit)
				mat.SetTexture("_AlphaTex",alphaTexture);
			if (m_colorType==UiColorType.none) {
				mat.SetFloat ("_doColorFix", 0);
			}else {
				mat.SetFloat ("_doColorFix", 1);
				// Indexed by the enum's integer value, so uiColorTypes needs an entry for each
				// color type.
				Color ct= uiColorTypes[(int)	m_colorType];
				mat.SetFloat("_fixRed",ct.r);
				mat.SetFloat("_fixGreen",ct.g);
				mat.SetFloat("_fixBlue",ct.b);
			}
			mat.SetFloat("_conerRoundRate",conerRoundRate);
			// UV bounds are set only for rounding. CalcShaderMatUV does nothing here, which leaves
			// (0,0,1,1) unless a subclass fills them.
			if (conerRoundRate!=0) {
				CalcShaderMatUV();
				mat.SetVector ("_uvMinMax", uvMinMax);
			}
		}
		protected virtual void CalcShaderMatUV() {
		}

		#endregion
		#region graphic option

		protected UiColorType m_colorType = UiColorType.none;
		public static Color[] uiColorTypes =new Color[]{Color.white,new Color(.22f,0.707f,0.071f),new Color(.22f,0.707f,0.071f)};

		public enum UiColorType {
			none = 0,
			gray = 1,
			highlight = 2,
		}
		public virtual void SetGraphicNormal() {
			if (m_colorType==UiColorType.none)
				return;
			m_colorType= UiColorType.none;
			RefreshMaterial();
		}
		public virtual void SetGraphicGray() {
			if (m_colorType==UiColorType.gray)
				return;
			m_colorType= UiColorType.gray;
			RefreshMaterial();
		}
		public virtual void SetGraphicRoundConer(float rRate) {
			// Clamped to 0..1. 1 makes a circle, and 0 turns rounding off and goes back to a
			// shared material or none.
			rRate =Mathf.Clamp01(rRate);
			if (conerRoundRate == rRate)
				return;
			conerRoundRate = rRate;
			RefreshMaterial();
		}
		public virtual void SetGraphicCircle() {
			SetGraphicRoundConer(1);
		}
		protected bool m_blendAdd = false;
		public virtual bool blendAdd {
			get{
				return m_blendAdd;
			}
			set{
				if (m_blendAdd==value)
					return;
				 m_blendAdd = value;
				RefreshMaterial();
			}
		}
		/// <summary>
		/// A disabled element stops taking raycasts and turns gray; enabling it restores the normal
		/// material.
		/// </summary>
		public override void UpdateDisable() {
			raycastTarget=!m_disable;
			if (m_disable)
				SetGraphicGray();
			else
				SetGraphicNormal();
			base.UpdateDisable();
		}
		#endregion
		#region uiEffect
		public virtual string uiEffectID {
			get{
				return m_uiEffectID;
			}
			set{
				if (m_uiEffectID==value) 
					return;
				m_uiEffectID=value;
				RefreshUiEffectID();
			}
		}
		/// <summary>
		/// Looks up the effect config by ID. An existing component is destroyed if it has no config
		/// or is of a different type. A missing one is added from the config's type, and the
		/// config's properties are then bound to it.
		/// </summary>
		public virtual void RefreshUiEffectID() {
			UI.UiCfg.CfgDataBase dat= IU.cfgMgr.GetCfgData(UiEffectCfgTag, m_uiEffectID);
			if (m_uiEffectComp!=null && (dat==null || dat.objType!=m_uiEffectComp.GetType())) {
				TryDestroyComp( m_uiEffectComp);
				m_uiEffectComp=null;
			}
			if (dat==null) return;
			if (m_uiEffectComp==null) {
				m_uiEffectComp=gameObject.AddComponent(dat.objType) as BaseMeshEffect;
				if (m_uiEffectComp==null) 
					return;
			}
			dat.BindObjPro(m_uiEffectComp);
		}
		#endregion

	}
}
