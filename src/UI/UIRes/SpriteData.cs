/*
 * Wraps a loaded resource that should be a Sprite and exposes its UV, padding, border, rect and
 * pivot data for UI drawing. SetResObj stores the object and resets the three cached vectors. The
 * sprite getter calls DoGetResObj first, and every other getter reads through it, returning zero
 * values when no Sprite is present.
 */
using System;

using UnityEngine;

using UnityEngine.UI;
using UnityEngine.Sprites;

namespace UI.UIRes {
	
	public class SpriteData : ResData {
		protected Sprite m_sprite;
		protected Vector4 m_uvOuter;
		protected Vector4 m_uvInner;
		protected Vector4 m_padding;
		public SpriteData(UIResBundle bundle,string name,string ext):base(bundle,name,ext){}
		public override void SetResObj(UnityEngine.Object value) {
			base.SetResObj(value);
			// A non-Sprite object leaves m_sprite null, so every getter below falls back to its
			// zero value.
			m_sprite = m_obj as Sprite;
			m_uvOuter = Vector4.zero;
			m_uvInner = Vector4.zero;
			m_padding = Vector4.zero;
		}

		public virtual Sprite sprite {
            get {
				DoGetResObj();
				return m_sprite;
            }
        }
		public virtual Vector4 uvOuter {
			get {
				// Zero marks the value as not computed yet, so a value that really is zero is
				// fetched from DataUtility again on every read.
				if(m_uvOuter == Vector4.zero && sprite != null)
					m_uvOuter = DataUtility.GetOuterUV(sprite);
				return m_uvOuter;
			}
		}

		public virtual Vector4 uvInner {
			get {
				if(m_uvInner == Vector4.zero && sprite != null)
					m_uvInner = DataUtility.GetInnerUV(sprite);
				return m_uvInner;
			}
		}

		public virtual Vector4 padding {
			get {
				if(m_padding == Vector4.zero && sprite != null)
					m_padding = DataUtility.GetPadding(sprite);
				return m_padding;
			}
		}

		public virtual Vector4 border {
			get {
				if(sprite != null)
					return sprite.border;
				return Vector4.zero;
			}
		}

		public virtual Rect rect {
			get {
				if(sprite != null)
					return sprite.rect;
				return Rect.zero;
			}
		}

		public virtual float rectWidth {
			get {
				if(sprite != null)
					return sprite.rect.width;
				return 0f;
			}
		}

		public virtual float rectHeight {
			get {
				if(sprite != null)
					return sprite.rect.height;
				return 0f;
			}
		}

		public virtual Vector2 pivot {
			get {
				if(sprite != null)
					return sprite.pivot;
				return Vector2.zero;
			}
		}

		public virtual float pivotX {
			get {
				if(sprite != null)
					return sprite.pivot.x;
				return 0f;
			}
		}

		public virtual float pivotY {
			get {
				if(sprite != null)
					return sprite.pivot.y;
				return 0f;
			}
		}
		/// <summary>
		/// Only the sprite reference is dropped here; the cached vectors are reset when SetResObj
		/// next runs.
		/// </summary>
		public override void Clear() {
			m_sprite = null;
			base.Clear();
		}
	}

}
