/*
 * Resolves resource URLs of the form bundle/name.ext to bundles and ResData entries, creating each
 * bundle the first time its URL is asked for. urlRegex splits a URL into bundle, name and
 * extension, and GetBundleByUrl supplies the bundle. The bundle's GetResData then yields the entry
 * whose obj the GetResObj overloads and typed helpers return. Bundles are kept for the manager's
 * lifetime; Clear only lets each one release itself when its own checks allow.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Sprites;

namespace UI.UIRes {
	/// <summary>
	/// 管理UI面板所引用的资源，通过AddXX和RemoveXX方法可增加或删除UI面板加载完后所占用的UI资源。
	/// 这样使用的好处在于能方便且安全的管理资源，如在进行加载资源时，通过删除等方法可防止被释放或者在加载比较耗时的资源时，通过增加引用计数等方法防止资源被释放。
	/// </summary>
	public class UIResMgr {
		/// <summary>
		/// 存放着所有加载过的AAB容器
		/// </summary>
		protected Dictionary<string, UIResBundle> m_bundles = new Dictionary<string, UIResBundle>();
		/// <summary>
		/// 资源URL与资源之间的对应字典。
		/// </summary>
		protected Dictionary<string, ResData> m_resDatas = new Dictionary<string, ResData>();

		public UIResMgr()
		{		}

		public virtual void Init() {
		}

		public virtual void Clear() {
			foreach(KeyValuePair<string, UIResBundle> kv in m_bundles) {
				// Bundles stay in the dictionary after clearing, so a later request reuses the
				// same object, which can load again through TryLoad.
				kv.Value.CheckClear();
			}
		}
		/// <summary>
		/// 解析AAB资源的路径
		/// </summary>
		/// <param name="resUrl">写死的资源路径</param>
		/// <param name="bundleUrl">资源容器路径</param>
		/// <param name="resName">资源名</param>
		/// <param name="ext">扩展名</param>
		public virtual void AnalyticResName(string resUrl, ref string bundleUrl, ref string resName, ref string ext) {
			if(string.IsNullOrEmpty(resUrl)) {
				bundleUrl = null;
				resName = null;
				ext = null;
			} else {
				// The first group is greedy and takes everything up to the last slash that still
				// leaves a dotted name. "ui/common/btn.png" gives bundle "ui/common", name "btn"
				// and ext "png", while "ui/a.b.png" gives "ui", "a.b" and "png".
				Match match = urlRegex.Match(resUrl);
				if(match != null && match.Success) {
					bundleUrl = match.Groups[1].Value;
					resName = match.Groups[2].Value;
					ext = match.Groups[3].Value;
				} else {
					bundleUrl = null;
					resName = null;
					ext = null;
					// The ref outputs are set to null before throwing, so a caller that catches
					// the exception sees empty parts.
					throw new Exception("资源完整路径有误:" + resUrl);
				}
			}
		}
		/// <summary>
		/// 解析AAB资源的路径
		/// </summary>
		/// <param name="resUrl">写死的资源路径</param>
		/// <param name="ru">resUrl的表现形式（直接是表现形式，减小了在其他调用此方法的地方的新建对象，减小new实例化）</param>
		public virtual void AnalyticResName(string resUrl, ref ResUrl ru) {
			if(string.IsNullOrEmpty(resUrl)) {
				// Empty input gives ResUrl.Empty without an exception, while a malformed URL gives
				// ResUrl.Empty and then throws.
				ru = ResUrl.Empty;
			} else {
				Match match = urlRegex.Match(resUrl);
				if(match != null && match.Success) {
					ru.bundleUrl = match.Groups[1].Value;
					ru.resName = match.Groups[2].Value;
					ru.resExt = match.Groups[3].Value;
				} else {
					ru = ResUrl.Empty;
					throw new Exception("资源完整路径有误:" + resUrl);
				}
			}
		}
		/// <summary>
		/// 解析AAB资源的资源路径与容器名
		/// </summary>
		/// <param name="bundleUrl">资源容器的路径</param>
		/// <param name="bundleFolderUrl">容器名前面路径</param>
		/// <param name="bundleFileName">容器名</param>
		public virtual void AnalyticBundleName(string bundleUrl, ref string bundleFolderUrl, ref string bundleFileName) {
			// Null or empty input returns with both ref values unchanged.
			if(string.IsNullOrEmpty(bundleUrl)) {
				return;
			}
			// A trailing slash is dropped first, so "ui/common/" and "ui/common" both give folder
			// "ui" and file "common". A name with no slash, such as "ui", throws.
			if(bundleUrl.EndsWith("/"))
				bundleUrl = bundleUrl.Substring(0, bundleUrl.Length - 1);
			//XXXXXX/XXXX格式
			Match match = bundleUrlRegex.Match(bundleUrl);
			if(match != null && match.Success) {
				bundleFolderUrl = match.Groups[1].Value;
				bundleFileName = match.Groups[2].Value;
			} else
				throw new Exception("资源完整路径有误:" + bundleUrl);
		}
		public virtual string GetBundleUrlByResUrl(string resUrl) {
			string bundleUrl = null;
			string resName = null,ext = null;

			AnalyticResName(resUrl,ref bundleUrl,ref resName,ref ext);
			return bundleUrl;
		}

		public virtual string GetBundleFileName(string bundleUrl) {
			string bundleFolderUrl = null;
			string bundleFileName = null;
			AnalyticBundleName(bundleUrl,ref bundleFolderUrl,ref bundleFileName);
			return bundleFileName;
		}

		public virtual string GetBundleTextureDynUrl(string bundleUrl) {
			if(string.IsNullOrEmpty(bundleUrl)) return null;
			if(!bundleUrl.EndsWith("/"))
				bundleUrl = bundleUrl + "/";
			// "ui/common" and "ui/common/" both give "ui/common/DynMainTexture.png".
			return bundleUrl+"DynMainTexture.png";
		}
			
		public virtual UIResBundle GetBundleByUrl(string bundleUrl) {
			if(string.IsNullOrEmpty(bundleUrl)) return null;
			UIResBundle bundle = null;
			m_bundles.TryGetValue(bundleUrl, out bundle);
			if(bundle == null) {
				// Init runs before the bundle is stored and resolves the parent bundle, so asking
				// for one bundle can create its ancestors first.
				bundle = CreateNewBundle();
				bundle.Init(bundleUrl);
				m_bundles.Add(bundleUrl, bundle);
			}
			return bundle;
		}

		protected virtual UIResBundle CreateNewBundle() {
			// BundleType can be replaced by a UIResBundle subclass, which needs a public
			// parameterless constructor for Activator.
			return Activator.CreateInstance(BundleType) as UIResBundle;
		}

		public static Type BundleType = typeof(UIResBundle);

		public virtual UIResBundle GetBundleByResUrl(string resUrl) {
			return GetBundleByUrl(GetBundleUrlByResUrl(resUrl));
		}

		public virtual void AddResData(ResData resData) {
			if(resData == null || m_resDatas.ContainsKey(resData.resUrl)) {
				return;
			}
		}

		public virtual ResData GetResData(string bundleUrl, string resName, string ext) {
			return GetBundleByUrl(bundleUrl).GetResData(resName,ext);
		}

		public virtual ResData GetResData(ResUrl ru) {
			if(ru.isEmpty) return null;
			return GetBundleByUrl(ru.bundleUrl).GetResData(ru.resName,ru.resExt);
		}

		
		public static Regex urlRegex = new Regex(@"^(\S+)/(\S+)\.(\S+)$", RegexOptions.Singleline);
		public static Regex bundleUrlRegex = new Regex(@"^(\S+)/(\S+)$", RegexOptions.Singleline);

		public virtual ResData GetResData(string resUrl) {
			if(string.IsNullOrEmpty(resUrl)) return null;
			ResData data = null;
			// Entries already in m_resDatas are returned directly. Otherwise the URL is parsed,
			// and a malformed one throws from AnalyticResName rather than returning null.
			m_resDatas.TryGetValue(resUrl, out data);
			if(data != null) return data;
			string bundleUrl = null;
			string resName = null,ext = null;

			AnalyticResName(resUrl,ref bundleUrl,ref resName,ref ext);
			if(string.IsNullOrEmpty(resName)) return null;
			return GetResData(bundleUrl,resName,ext);
			
		}

		public virtual UnityEngine.Object GetResObj(string bundleUrl, string resName, string ext) {
			ResData d = GetResData(bundleUrl,resName,ext);
			return d == null ? null : d.obj;
		}

		
		public virtual UnityEngine.Object GetResObj(ResUrl ru) {
			ResData d = GetResData(ru);
			return d == null ? null : d.obj;
		}

		public virtual UnityEngine.Object GetResObj(string resUrl) {
			ResData d = GetResData(resUrl);
			return d == null ? null : d.obj;
		}

		public virtual T GetResObj<T>(string bundleUrl, string resName, string ext) where T : UnityEngine.Object{
			return GetResObj(bundleUrl,resName,ext) as T;
		}

		
		public virtual T GetResObj<T>(ResUrl ru) where T : UnityEngine.Object{
			return GetResObj(ru) as T;
		}

		public virtual T GetResObj<T>(string resUrl) where T : UnityEngine.Object{
			return GetResObj(resUrl) as T;
		}
			
		public virtual Sprite GetImageByPath(string path) {
			// Returns null when the object at the path is not a Sprite, because the generic
			// overloads cast with as.
			return GetResObj<Sprite>(path);
		}
			
		public virtual Texture2D GetTextureByPath(string path) {
			return GetResObj<Texture2D>(path);
		}

		public virtual GameObject GetGameObjByPath(string path) {
			return GetResObj<GameObject>(path);
		}

		public virtual XmlElement GetXmlByPath(string path) {
			TextAsset asset = GetResObj<TextAsset>(path);
			XmlDocument xmlDoc = new XmlDocument();
			// A null XmlResolver stops LoadXml from resolving external entities or DTDs.
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(asset.text);
			if(xmlDoc.ChildNodes != null && xmlDoc.ChildNodes.Count > 0) {
				// Returns the first element child of the document, which is the root element;
				// declarations or comments before it are skipped.
				foreach(XmlNode node in xmlDoc.ChildNodes) {
					if(node is XmlElement)
						return node as XmlElement;
				}
			}
			return null;
		}
		
	}
}
