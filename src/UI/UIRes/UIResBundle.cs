/*
 * Holds the ResData entries of one named bundle, creates them on demand by extension, and tracks
 * the bundle's load state, callbacks and reference count. TryLoad moves the state from Empty to
 * Loading, and the actual loading lives in DoLoad overrides, which can report back through
 * OnLoadedCallback and OnErrorCallback. Resource objects are fetched through DoGetResObj, which
 * hands the request to the parent bundle when Init found one. References are counted per bundle.
 * Clear, reached through CheckClear when NeedClear allows, empties every entry and returns the
 * state to Empty so a later TryLoad loads again.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Sprites;
using System.Text;

namespace UI.UIRes {
	/// <summary>
	/// 界面的AssetBundle资源容器，使用其获取资源，将容器与资源分开。
	/// 
	/// 这样设计的好处是容器可以替换，例如使用unity的AssetBundle、WWW加载在WEB平台、PC平台还是其他平台，设置依赖资源等都可以交给容器来管理，资源只关注容器，这样减少耦合。
	/// 容器也可以关联容器（依赖），来实现动态拼接容器内的资源，如动态的图集，还可以通过容器进行引用计数来实现在容器内释放或者增加资源等。
	/// </summary>
	public class UIResBundle:IListCompareData<string> {

		/// <summary>
		/// TryLoad starts loading from Empty, queues while Loading, and answers at once when
		/// LoadedSuccess or LoadError.
		/// </summary>
		public enum BundleState { Empty, Loading, LoadedSuccess, LoadError }

		/// <summary>
		/// Maps an extension to the ResData type built for it. Only "png" is listed, giving
		/// SpriteData, and any other extension uses resDataDefaultType. Lookups are case-sensitive,
		/// so "PNG" gets the default type.
		/// </summary>
		public static Dictionary<string, Type> resDataTypeDic
			= new Dictionary<string, Type>() { { "png",typeof(SpriteData)} };
		public static Type resDataDefaultType = typeof(ResData);

		public BundleState state = BundleState.Empty;
		/// <summary>
		/// 资源容器的的名字
		/// </summary>
		public string name;
		/// <summary>
		/// 记录了每个加载的界面资源，key为资源名.扩展名，value为对应资源
		/// </summary>
		protected Dictionary<string, ResData> m_resDatas;

		protected List<ResLoadedCallback> callbacks;
		protected List<ResLoadedErrorCallback> errorCallbacks;
		// 此资源包是否永不释放
		public bool neverRelease;
		// 被探测引用次数
		protected int m_referCount;
		//资源包的父资源包，通常是以”/”进行分隔 ，前面一部分不同，后面一部分相同的资源包，如：a/b/和a/b/c/ 第一个为第二个的父包
		protected UIResBundle m_parentBundle = null;

		public UIResBundle() {
			m_resDatas = new Dictionary<string, ResData>();
			callbacks = new List<ResLoadedCallback>();
			errorCallbacks = new List<ResLoadedErrorCallback>();
		}
		/// <summary>
		/// 资源包的初始化
		/// </summary>
		public virtual void Init(string bundleUrl) {
			name = bundleUrl;
			// The parent is resolved once here from the bundle name, and DoGetResObj relies on
			// this fixed reference.
			m_parentBundle = IU.resMgr.GetBundleByUrl(IU.cfgMgr.GetBundleParentName(name));
		}

		public virtual string GetCompareFlag() {
			return name;
		}

		public virtual ResData GetResData(string resName,string ext) {
			if(string.IsNullOrEmpty(resName)) return null;
			ResData data = null;
			// Keys join name and extension with a dot, so "btn" and "png" give "btn.png".
			m_resDatas.TryGetValue(resName + "." + ext, out data);
			// Entries are created on first request and kept, so repeated lookups of one name and
			// extension return the same ResData.
			if(data == null) {
				data = CreateResData(resName, ext);
				m_resDatas.Add(resName + "." + ext, data);
			}
			return data;
		}

		protected virtual ResData CreateResData(string resName, string ext) {
			Type t = null;
			if(!resDataTypeDic.TryGetValue(ext, out t))
				t = resDataDefaultType;
			// The chosen type needs a constructor taking (UIResBundle, string, string), as
			// SpriteData has.
			return Activator.CreateInstance(t,this,resName,ext) as ResData;
		}
		/// <summary>
		/// //拼接资源的完整路径
		/// </summary>
		public virtual string GetResFullPath(string path) {
			return path;
		}

		protected BundleCfg m_cfg;
		public virtual BundleCfg cfg {
			get {
				// A null result is not cached, so the config asset is looked up again on the next
				// access.
				if(m_cfg == null)
					m_cfg = GetResObj("cfg", "asset") as BundleCfg;
				return m_cfg;
			}
		}

		public virtual string mainTextureName {
			get {
				return cfg == null ? null : cfg.mainTextureName;
			}
		}

		public virtual Texture2D mainTexture {
			get {
				return GetResObj(mainTextureName, "png") as Texture2D;
			}
		}

		public virtual bool alphaSplit {
			get {
				return cfg != null && cfg.alphaSplit;
			}
		}

		public virtual string alphaTextureName {
			get {
				return cfg == null ? null : cfg.alphaTextureName;
			}
		}

		public virtual string alphaTextureResName {
			get {
				// For a bundle named "ui/common" and an alpha texture "common_a" this gives
				// "ui/common/common_a"; Clear uses it as the key of the material to remove.
				return string.IsNullOrEmpty(alphaTextureName) ? null : name + "/" + alphaTextureName;
			}
		}

		public virtual string alphaTextureFlag {
			get {
				return alphaTextureResName;
			}
		}

		public virtual Texture2D alphaTexture {
			get {
				return GetResObj(alphaTextureName, "png") as Texture2D;
			}
		}

		public virtual void TryLoad(ResLoadedCallback successFunc, ResLoadedErrorCallback errorFunc) {
			switch(state) {
			case BundleState.Empty:
				// Callbacks are added and the state is set to Loading before DoLoad runs. A DoLoad
				// that finishes at once still finds the callbacks, and a nested TryLoad only
				// queues.
				AddCallback(successFunc, errorFunc);
				state = BundleState.Loading;
				DoLoad();
				break;
			case BundleState.Loading:
				AddCallback(successFunc, errorFunc);
				break;
			case BundleState.LoadedSuccess:
				if(successFunc != null)
					successFunc();
				break;
			case BundleState.LoadError:
				if(errorFunc != null)
					errorFunc();
				break;
			}
		}

		protected virtual void DoLoad() {
			//由继承此类的子类来执行资源包的加载操作
		}

		public virtual void CancelLoading(ResLoadedCallback successFunc, ResLoadedErrorCallback errorFunc) {
			// Only this caller's callbacks are removed; the load itself keeps going.
			RemoveCallback(successFunc, errorFunc);
		}

		public virtual UnityEngine.Object DoGetResObj(ResData resData) {
			//有父包时从父包获取资源，否则获取自身的资源
			if(m_parentBundle != null)
				return m_parentBundle.DoGetResObj(resData);
			return DoGetSelfResObj(resData);
		}

		public virtual UnityEngine.Object DoGetSelfResObj(ResData resData) {
			return null;
		}
		/// <summary>
		/// 获取此资源包下指定资源，若资源不在包里则返回空
		/// </summary>
		public virtual UnityEngine.Object GetResObj(string resName, string ext) {
			ResData resData = GetResData(resName, ext);
			if(resData != null)
				return resData.obj;
			return null;
		}

		public virtual void AddResRefer(ResData resData) {
			if(resData == null)
				return;
			// The count is per bundle, not per resource; each call with a non-null resData moves
			// it by one.
			m_referCount++;
		}
		/// <summary>
		///将指定资源的引用计数减少一个，当资源的引用计数等于0时，该资源包将会被释放
		/// </summary>
		/// <param name="resData"></param>
		public virtual void RemoveResRefer(ResData resData) {
			if(resData == null)
				return;
			m_referCount--;
		}

		public virtual bool isReady {
			get {
				return state == BundleState.LoadedSuccess;
			}
		}

		public virtual bool NeedClear() {
			// Example: a loaded bundle after two AddResRefer and two RemoveResRefer calls has a
			// count of 0 and may be cleared. A bundle that is still loading, or is marked
			// neverRelease, is not cleared.
			if(neverRelease || state != BundleState.LoadedSuccess)
				return false;
			return m_referCount <= 0;
		}

		public virtual void AddCallback(ResLoadedCallback loadedCallback, ResLoadedErrorCallback errorCallback) {
			if(loadedCallback != null) {
				// Delegate equality makes a repeated registration a no-op, so each caller is
				// notified once.
				if(!callbacks.Contains(loadedCallback))
					callbacks.Add(loadedCallback);
			}
			if(errorCallback != null) {
				if(!errorCallbacks.Contains(errorCallback))
					errorCallbacks.Add(errorCallback);
			}
		}

		public virtual void RemoveCallback(ResLoadedCallback loadedCallback, ResLoadedErrorCallback errorCallback) {
			if(loadedCallback != null) {
				int ind = callbacks.IndexOf(loadedCallback);
				if(ind >= 0)
					callbacks.RemoveAt(ind);
			}
			if(errorCallback != null) {
				int ind = errorCallbacks.IndexOf(errorCallback);
				if(ind >= 0)
					errorCallbacks.RemoveAt(ind);
			}
		}

		public virtual void OnLoadedCallback() {
			// Count is read on each pass, so callbacks added while the list runs are also called
			// before the list is emptied. The error list is left as it is.
			for(int i = 0; i < callbacks.Count; i++) 
				callbacks[i]();
			callbacks.Clear();
		}

		public virtual void OnErrorCallback() {
			for(int i = 0; i < errorCallbacks.Count; i++) 
				errorCallbacks[i]();
			errorCallbacks.Clear();
		}

		public virtual void CheckClear() {
			if(NeedClear())
				Clear();
		}
		/// <summary>
		/// 释放资源包
		/// </summary>
		public virtual void Clear() {
			IU.matCtrl.RemoveMaterial(alphaTextureFlag);
			foreach(KeyValuePair<string, ResData> kvpair in m_resDatas) 
				kvpair.Value.Clear();

			m_referCount = 0;
			callbacks.Clear();
			errorCallbacks.Clear();
			// Entries stay in m_resDatas, each one cleared, and the Empty state lets the next
			// TryLoad start a new load.
			state = BundleState.Empty;
		}
			
		public virtual string ResReferInfo() {
			StringBuilder str = new StringBuilder();
			// Writes one header line with the bundle name and total count, then one line per entry
			// from its ToString.
			str.AppendLine("资源包:"+name+"总引用计数:"+m_referCount);
			foreach(KeyValuePair<string, ResData> kvpair in m_resDatas) 
				str.AppendLine(kvpair.Value.ToString());
			return str.ToString();
		}

	}
}
