using UnityEngine;

namespace UI.UIRes {
	/// <summary>
	/// The "cfg.asset" of a UI bundle: its main (atlas) texture and whether its alpha is split into
	/// a second texture.
	/// </summary>
	public class BundleCfg : ScriptableObject {
		public string mainTextureName;
		public bool alphaSplit;
		public string alphaTextureName;
	}
}
