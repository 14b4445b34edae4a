using System;

/// <summary>
/// A resource address "bundleUrl/resName.resExt" kept in its three parts (serialized on controls).
/// </summary>
[Serializable]
public struct ResUrl {
	public static ResUrl Empty = new ResUrl();

	public string bundleUrl;
	public string resName;
	public string resExt;

	public ResUrl(string bundleUrl, string resName, string resExt) {
		this.bundleUrl = bundleUrl;
		this.resName = resName;
		this.resExt = resExt;
	}

	/// <summary>
	/// True while a part is missing; such an address names no resource.
	/// </summary>
	public bool isEmpty {
		get { return string.IsNullOrEmpty(bundleUrl) || string.IsNullOrEmpty(resName) || string.IsNullOrEmpty(resExt); }
	}

	/// <summary>
	/// "bundleUrl/resName.resExt", or null when empty.
	/// </summary>
	public string resUrl {
		get { return isEmpty ? null : bundleUrl + "/" + resName + "." + resExt; }
	}

	public static bool operator ==(ResUrl a, ResUrl b) {
		return a.bundleUrl == b.bundleUrl && a.resName == b.resName && a.resExt == b.resExt;
	}

	public static bool operator !=(ResUrl a, ResUrl b) {
		return !(a == b);
	}

	public override bool Equals(object obj) {
		return obj is ResUrl && this == (ResUrl)obj;
	}

	public override int GetHashCode() {
		return (bundleUrl + "/" + resName + "." + resExt).GetHashCode();
	}

	public override string ToString() {
		return resUrl;
	}
}
