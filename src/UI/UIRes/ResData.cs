using UnityEngine;

namespace UI.UIRes {
	/// <summary>
	/// One resource (name.extention) of a UIResBundle. The object is taken from the bundle on
	/// first read once the bundle is loaded; loading and reference counting go through the bundle.
	/// </summary>
	public class ResData : IListCompareData<string> {
		protected UnityEngine.Object m_obj = null;
		protected int m_referCount = 0;

		public UIResBundle bundle;
		public string name;
		public string extention;

		public ResData(UIResBundle bundle, string name, string extention) {
			this.bundle = bundle;
			this.name = name;
			this.extention = extention;
		}

		public virtual string GetCompareFlag() {
			return resUrl;
		}

		/// <summary>
		/// "bundle/name.extention"
		/// </summary>
		public virtual string resUrl { get { return bundleName + "/" + name + "." + extention; } }

		public virtual string bundleName { get { return bundle == null ? null : bundle.name; } }

		public virtual UnityEngine.Object obj {
			get {
				DoGetResObj();
				return m_obj;
			}
		}

		public virtual UnityEngine.Object GetResObj() {
			return obj;
		}

		public virtual void SetResObj(UnityEngine.Object value) {
			m_obj = value;
		}

		/// <summary>
		/// Takes the object from the bundle when it is loaded and none is held yet.
		/// </summary>
		protected void DoGetResObj() {
			if (m_obj != null || !isReady)
				return;
			SetResObj(bundle.DoGetResObj(this));
		}

		public virtual UIResBundle.BundleState state { get { return bundle == null ? UIResBundle.BundleState.Empty : bundle.state; } }

		public virtual bool isReady { get { return bundle != null && bundle.isReady; } }

		#region alpha split (the bundle's)
		public virtual bool alphaSplit { get { return bundle != null && bundle.alphaSplit; } }
		public virtual string alphaTextureName { get { return bundle == null ? null : bundle.alphaTextureName; } }
		public virtual string alphaTextureResName { get { return bundle == null ? null : bundle.alphaTextureResName; } }
		public virtual string alphaTextureFlag { get { return bundle == null ? null : bundle.alphaTextureFlag; } }
		public virtual Texture2D alphaTexture { get { return bundle == null ? null : bundle.alphaTexture; } }
		#endregion

		public virtual int referCount {
			get { return m_referCount; }
			set { m_referCount = value; }
		}

		public virtual void AddResRefer() {
			m_referCount++;
			if (bundle != null)
				bundle.AddResRefer(this);
		}

		public virtual void RemoveResRefer() {
			m_referCount--;
			if (bundle != null)
				bundle.RemoveResRefer(this);
		}

		public virtual void TryLoad(ResLoadedCallback onLoaded, ResLoadedErrorCallback onError) {
			bundle.TryLoad(onLoaded, onError);
		}

		public virtual void CancelLoading(ResLoadedCallback onLoaded, ResLoadedErrorCallback onError) {
			bundle.CancelLoading(onLoaded, onError);
		}

		/// <summary>
		/// Drops the object (the bundle was released); it is taken again after the next load.
		/// </summary>
		public virtual void Clear() {
			SetResObj(null);
			m_referCount = 0;
		}

		public override string ToString() {
			return "资源:" + resUrl + " 引用计数:" + m_referCount;
		}
	}
}
