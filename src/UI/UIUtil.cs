using System;
using System.Globalization;
using System.Reflection;
using System.Xml;
using UnityEngine;
using UnityEngine.Sprites;
using UI.MUI;

namespace UI
{
    /// <summary>
    /// Helpers of the UI framework: colours, XML config, sprite geometry, finding and cloning
    /// controls. The statics are shared; an instance is IU.uiUtil.
    /// </summary>
    public class UIUtil
    {
        /// <summary>
        /// True while controls run in the editor (prefab editing), false at run time.
        /// </summary>
        public static bool MUI_EDITOR = false;

        /// <summary>
        /// Shared scratch values, set in place with Set; copy them before the next use.
        /// </summary>
        public static Vector2 tV2 = Vector2.zero;
        public static Vector3 tV3 = Vector3.zero;
        public static Vector4 tV4 = Vector4.zero;
        public static Rect tRect = Rect.zero;

        /// <summary>
        /// Depth test switch for UI materials (toggled by the debug tools).
        /// </summary>
        public static bool useZWrite = false;

        /// <summary>
        /// Sorting order of a dragged clone, above every panel.
        /// </summary>
        public static int cloneLayer = 10000;

        public UIUtil()
        {
        }

        #region color
        /// <summary>
        /// "RRGGBB" or "RRGGBBAA", with or without "#" or "0x"; empty gives white.
        /// </summary>
        public static Color NewColor(string color)
        {
            if (string.IsNullOrEmpty(color))
                return Color.white;
            color = color.Trim();
            if (color.StartsWith("#"))
                color = color.Substring(1);
            else if (color.StartsWith("0x") || color.StartsWith("0X"))
                color = color.Substring(2);
            uint v = uint.Parse(color, NumberStyles.HexNumber);
            if (color.Length <= 6)
                return NewColor((int)v);
            return new Color(((v >> 24) & 0xff) / 255f, ((v >> 16) & 0xff) / 255f, ((v >> 8) & 0xff) / 255f, (v & 0xff) / 255f);
        }

        /// <summary>
        /// 0xRRGGBB, opaque.
        /// </summary>
        public static Color NewColor(int color)
        {
            return new Color(((color >> 16) & 0xff) / 255f, ((color >> 8) & 0xff) / 255f, (color & 0xff) / 255f, 1f);
        }

        /// <summary>
        /// "#RRGGBB", with "AA" added when not opaque.
        /// </summary>
        public static string ColorToStr(Color color)
        {
            Color32 c = color;
            string str = "#" + c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2");
            return c.a == 255 ? str : str + c.a.ToString("X2");
        }

        /// <summary>
        /// 0xRRGGBB; alpha is dropped.
        /// </summary>
        public static int ColorToInt(Color color)
        {
            Color32 c = color;
            return (c.r << 16) | (c.g << 8) | c.b;
        }
        #endregion

        #region xml
        /// <summary>
        /// The first child element named path; "a/b" goes down one level per name. Null when absent.
        /// </summary>
        public static XmlElement GetFirstElement(XmlElement pXml, string path)
        {
            return GetFirstElement((XmlNode)pXml, path);
        }

        public static XmlElement GetFirstElement(XmlDocument pXml, string path)
        {
            return GetFirstElement((XmlNode)pXml, path);
        }

        protected static XmlElement GetFirstElement(XmlNode node, string path)
        {
            if (node == null || string.IsNullOrEmpty(path))
                return null;
            foreach (string name in path.Split('/'))
            {
                node = node[name];
                if (node == null)
                    return null;
            }
            return node as XmlElement;
        }

        /// <summary>
        /// Writes each attribute of pXml onto the same-named property (or field) of pSrc; attributes
        /// with no such member are skipped.
        /// </summary>
        public static void BindXmlPro(XmlElement pXml, object pSrc)
        {
            if (pXml == null || pSrc == null)
                return;
            Type t = pSrc.GetType();
            foreach (XmlAttribute xa in pXml.Attributes)
            {
                PropertyInfo pi = t.GetProperty(xa.Name);
                if (pi != null && pi.CanWrite)
                {
                    pi.SetValue(pSrc, ConvertValue(xa.Value, pi.PropertyType), null);
                    continue;
                }
                FieldInfo fi = t.GetField(xa.Name);
                if (fi != null)
                    fi.SetValue(pSrc, ConvertValue(xa.Value, fi.FieldType));
            }
        }

        protected static object ConvertValue(string value, Type type)
        {
            if (type == typeof(bool))
                return ConvertStrToBool(value);
            if (type.IsEnum)
                return Enum.Parse(type, value, true);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "true" (any case) or "1" is true.
        /// </summary>
        public static bool ConvertStrToBool(string str)
        {
            if (string.IsNullOrEmpty(str))
                return false;
            str = str.Trim();
            return str == "1" || string.Equals(str, "true", StringComparison.OrdinalIgnoreCase);
        }

        public static string ConvertBoolToStr(bool b)
        {
            return b ? "true" : "false";
        }
        #endregion

        #region geometry
        /// <summary>
        /// val rounded to n decimals.
        /// </summary>
        public static float CalEffectiveValue(float val, int n = 2)
        {
            return (float)Math.Round(val, Mathf.Clamp(n, 0, 15), MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The four corners (bottom-left, top-left, top-right, bottom-right) of a W×H quad whose
        /// point ratio (in pixels from its bottom-left, as Sprite.pivot) sits at d, turned by
        /// multiple degrees anticlockwise round d.
        /// </summary>
        public static void CalPosArray(Vector2 d, Vector2 ratio, float W, float H, float multiple, ref Vector2[] pos)
        {
            if (pos == null || pos.Length < 4)
                pos = new Vector2[4];
            float l = -ratio.x, b = -ratio.y, r = W - ratio.x, t = H - ratio.y;
            pos[0].Set(l, b);
            pos[1].Set(l, t);
            pos[2].Set(r, t);
            pos[3].Set(r, b);
            float rad = multiple * Mathf.Deg2Rad;
            float cos = Mathf.Cos(rad), sin = Mathf.Sin(rad);
            for (int i = 0; i < 4; i++)
            {
                float x = pos[i].x, y = pos[i].y;
                pos[i].Set(d.x + x * cos - y * sin, d.y + x * sin + y * cos);
            }
        }

        /// <summary>
        /// Pixels per unit of a sprite as an Image under rootCanvas draws it.
        /// </summary>
        public static float CalcPixelsPerUnit(Sprite sp, Canvas rootCanvas)
        {
            float spritePPU = sp != null ? sp.pixelsPerUnit : 100f;
            float refPPU = rootCanvas != null ? rootCanvas.referencePixelsPerUnit : 100f;
            return spritePPU / refPPU;
        }

        /// <summary>
        /// The nine slices of s filling rect (as a sliced Image draws them): 4 corners per slice,
        /// bottom-left, top-left, top-right, bottom-right; the positions go to the first array,
        /// the UVs to the second (36 entries each).
        /// </summary>
        public static void GenerateSlicedSprite(Sprite s, Rect rect, Vector2[] verts, Vector2[] uvs, Canvas canvas = null)
        {
            if (s == null || verts == null || uvs == null || verts.Length < 36 || uvs.Length < 36)
                return;
            Vector4 outer = DataUtility.GetOuterUV(s);
            Vector4 inner = DataUtility.GetInnerUV(s);
            float ppu = CalcPixelsPerUnit(s, canvas);
            Vector4 padding = DataUtility.GetPadding(s) / ppu;
            Vector4 border = s.border / ppu;
            // Borders wider than the rect shrink in proportion, as in UGUI.
            float bw = border.x + border.z, bh = border.y + border.w;
            if (bw > rect.width && bw > 0)
            {
                border.x *= rect.width / bw;
                border.z *= rect.width / bw;
            }
            if (bh > rect.height && bh > 0)
            {
                border.y *= rect.height / bh;
                border.w *= rect.height / bh;
            }
            float[] xs = { padding.x, border.x, rect.width - border.z, rect.width - padding.z };
            float[] ys = { padding.y, border.y, rect.height - border.w, rect.height - padding.w };
            float[] us = { outer.x, inner.x, inner.z, outer.z };
            float[] vs = { outer.y, inner.y, inner.w, outer.w };
            int idx = 0;
            for (int x = 0; x < 3; x++)
            {
                for (int y = 0; y < 3; y++)
                {
                    verts[idx].Set(rect.x + xs[x], rect.y + ys[y]);
                    verts[idx + 1].Set(rect.x + xs[x], rect.y + ys[y + 1]);
                    verts[idx + 2].Set(rect.x + xs[x + 1], rect.y + ys[y + 1]);
                    verts[idx + 3].Set(rect.x + xs[x + 1], rect.y + ys[y]);
                    uvs[idx].Set(us[x], vs[y]);
                    uvs[idx + 1].Set(us[x], vs[y + 1]);
                    uvs[idx + 2].Set(us[x + 1], vs[y + 1]);
                    uvs[idx + 3].Set(us[x + 1], vs[y]);
                    idx += 4;
                }
            }
        }
        #endregion

        #region find & clone
        /// <summary>
        /// A child by path ("a/b") or, with dc, by name at any depth below p.
        /// </summary>
        public virtual Transform FindTfChild(Transform p, string path, bool dc = true)
        {
            if (p == null || string.IsNullOrEmpty(path))
                return null;
            Transform tf = p.Find(path);
            if (tf != null || !dc)
                return tf;
            for (int i = 0; i < p.childCount; i++)
            {
                tf = FindTfChild(p.GetChild(i), path, true);
                if (tf != null)
                    return tf;
            }
            return null;
        }

        public virtual GameObject FindGoChild(GameObject p, string path, bool dc = true)
        {
            Transform tf = FindTfChild(p == null ? null : p.transform, path, dc);
            return tf == null ? null : tf.gameObject;
        }

        public virtual MUIBase FindChild(MUIBase p, string path, bool dc = true)
        {
            Transform tf = FindTfChild(p == null ? null : p.transform, path, dc);
            return tf == null ? null : tf.GetComponent<MUIBase>();
        }

        /// <summary>
        /// The first T on tf or above it.
        /// </summary>
        public virtual T FindInParents<T>(Transform tf) where T : Component
        {
            for (; tf != null; tf = tf.parent)
            {
                T comp = tf.GetComponent<T>();
                if (comp != null)
                    return comp;
            }
            return null;
        }

        /// <summary>
        /// A copy under parent, keeping its local values; it takes name, or the original's name.
        /// </summary>
        public virtual GameObject CLone(GameObject to_clone, Transform parent, string name = null)
        {
            if (to_clone == null)
                return null;
            GameObject go = UnityEngine.Object.Instantiate(to_clone, parent, false);
            go.name = string.IsNullOrEmpty(name) ? to_clone.name : name;
            return go;
        }

        public virtual MUIBase CLone(MUIBase to_clone, MUIBase clone_parent, string name = null)
        {
            if (to_clone == null)
                return null;
            GameObject go = CLone(to_clone.gameObject, clone_parent == null ? null : clone_parent.transform, name);
            return go.GetComponent(to_clone.GetType()) as MUIBase;
        }
        #endregion
    }
}
