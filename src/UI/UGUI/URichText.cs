using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UI.MUI;
using UI.UIRes;

namespace UI.UGUI
{
    /// <summary>
    /// Text with links and inline emoji. "&lt;a href=ID&gt;text&lt;/a&gt;" is shown as its text,
    /// and a click on it reaches MRichText.OnURichTextLink; "&lt;img=ID/&gt;" (an emoji of
    /// TextImageCfgData) keeps its room in the text and is drawn by MRichText's drawer group.
    /// </summary>
    public class URichText : UText, IPointerClickHandler
    {
        protected static readonly Regex s_tagRegex = new Regex(@"<a\s+href\s*=\s*[""']?([^""'>\s]+)[""']?\s*>(.*?)</a>|<img\s*=\s*[""']?([^""'/>\s]+)[""']?\s*/>", RegexOptions.Singleline);

        protected MRichText m_mRichText;
        public virtual MRichText mRichText
        {
            get { return m_mRichText; }
            set { m_mRichText = value; }
        }

        /// <summary>
        /// A link: its id, text, character range in the shown text and the boxes it covers.
        /// </summary>
        protected class LinkInfo
        {
            public string id;
            public string text;
            public int startIndex;
            public int endIndex;
            public List<Rect> boxes = new List<Rect>();
        }

        protected List<LinkInfo> m_links = new List<LinkInfo>();
        protected List<SpriteTagInfo> m_spriteTags = new List<SpriteTagInfo>();
        /// <summary>
        /// Character index of each emoji's placeholder in the shown text.
        /// </summary>
        protected List<int> m_spriteTagIndexs = new List<int>();
        /// <summary>
        /// Room of each emoji in the text, before any frame offset.
        /// </summary>
        protected List<Rect> m_spriteRects = new List<Rect>();
        protected object m_aniTimer = null;

        /// <summary>
        /// The text as the generator lays it out: links as plain text, emoji as quads.
        /// </summary>
        /// <param name="record">false only measures: the links and emoji kept are left as they are.</param>
        protected virtual string ParseOutputText(string src, bool record = true)
        {
            if (record)
            {
                m_links.Clear();
                m_spriteTags.Clear();
                m_spriteTagIndexs.Clear();
                m_spriteRects.Clear();
            }
            if (string.IsNullOrEmpty(src))
                return src;
            StringBuilder sb = new StringBuilder();
            int last = 0;
            foreach (Match m in s_tagRegex.Matches(src))
            {
                sb.Append(src, last, m.Index - last);
                last = m.Index + m.Length;
                if (m.Groups[1].Success)
                {
                    LinkInfo li = new LinkInfo();
                    li.id = m.Groups[1].Value;
                    li.text = m.Groups[2].Value;
                    li.startIndex = sb.Length;
                    sb.Append(li.text);
                    li.endIndex = sb.Length;
                    if (record)
                        m_links.Add(li);
                    continue;
                }
                TextImageCfgData cfg = TextImageCfgData.GetTextImageCfgData(m.Groups[3].Value);
                if (cfg == null)
                {
                    sb.Append(m.Value);
                    continue;
                }
                if (record)
                {
                    SpriteTagInfo sti = new SpriteTagInfo();
                    sti.cfgData = cfg;
                    m_spriteTags.Add(sti);
                    m_spriteTagIndexs.Add(sb.Length);
                }
                int size = cfg.size > 0 ? cfg.size : fontSize;
                float w = cfg.width > 0 ? cfg.width * 1f / size : 1f;
                sb.Append("<quad size=" + size + " width=" + w.ToString(System.Globalization.CultureInfo.InvariantCulture) + " />");
            }
            sb.Append(src, last, src.Length - last);
            return sb.ToString();
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            string src = m_Text;
            m_Text = ParseOutputText(src);
            base.OnPopulateMesh(toFill);
            m_Text = src;

            UIVertex v = new UIVertex();
            int vertCount = toFill.currentVertCount;
            // Each character has 4 vertices: top-left, top-right, bottom-right, bottom-left.
            for (int i = 0; i < m_links.Count; i++)
            {
                LinkInfo li = m_links[i];
                li.boxes.Clear();
                for (int c = li.startIndex; c < li.endIndex && c * 4 + 3 < vertCount; c++)
                {
                    toFill.PopulateUIVertex(ref v, c * 4 + 3);
                    Vector3 min = v.position;
                    toFill.PopulateUIVertex(ref v, c * 4 + 1);
                    Vector3 max = v.position;
                    li.boxes.Add(Rect.MinMaxRect(Mathf.Min(min.x, max.x), Mathf.Min(min.y, max.y), Mathf.Max(min.x, max.x), Mathf.Max(min.y, max.y)));
                }
            }
            // The quad placeholders are emptied so only the drawer group draws the emoji.
            for (int i = 0; i < m_spriteTagIndexs.Count; i++)
            {
                int start = m_spriteTagIndexs[i] * 4;
                if (start + 3 >= vertCount)
                    break;
                toFill.PopulateUIVertex(ref v, start + 1);
                Vector3 max = v.position;
                toFill.PopulateUIVertex(ref v, start + 3);
                Vector3 min = v.position;
                m_spriteRects.Add(Rect.MinMaxRect(min.x, min.y, max.x, max.y));
                for (int k = 0; k < 4; k++)
                {
                    toFill.PopulateUIVertex(ref v, start + k);
                    v.position = min;
                    toFill.SetUIVertex(v, start + k);
                }
            }
            RefreshSpriteDrawer();
        }

        /// <summary>
        /// Hands every emoji (current frame for animated ones) to MRichText's drawer group.
        /// </summary>
        protected virtual void RefreshSpriteDrawer()
        {
            if (m_mRichText == null)
                return;
            m_mRichText.ClearAllDrawerData();
            bool hasAni = false;
            Vector3 dis = m_mRichText.GetSpriteDrawerDis();
            for (int i = 0; i < m_spriteRects.Count; i++)
            {
                SpriteTagInfo sti = m_spriteTags[i];
                if (sti.cfgData.isAnimation)
                {
                    hasAni = true;
                    sti.DoUpdate();
                }
                SpriteData sd = sti.curSpriteData;
                if (sd == null)
                    continue;
                Rect r = m_spriteRects[i];
                r = sti.CalcCurPos(new Vector3(r.xMax, r.yMax), new Vector3(r.xMin, r.yMin));
                float x = r.xMin + dis.x + sti.cfgData.offX, y = r.yMin + dis.y + sti.cfgData.offY;
                m_mRichText.AddDrawerData(sd.bundleName, sd, new Vector2(x, y), new Vector2(x, y + r.height),
                    new Vector2(x + r.width, y + r.height), new Vector2(x + r.width, y));
            }
            if (hasAni && m_aniTimer == null)
                m_aniTimer = IU.gUpdateMgr.DoLateFrameLoop(1, OnAniUpdate, null, 0, true, false);
            else if (!hasAni)
                StopAniTimer();
        }

        protected virtual void OnAniUpdate(UI.UIGUpdate.TimerHandler timer, object paramList)
        {
            RefreshSpriteDrawer();
        }

        protected virtual void StopAniTimer()
        {
            if (m_aniTimer == null)
                return;
            IU.gUpdateMgr.ClearLateTimer(m_aniTimer);
            m_aniTimer = null;
        }

        public override float preferredWidth
        {
            get { return PreferredOfParsed(true); }
        }

        public override float preferredHeight
        {
            get { return PreferredOfParsed(false); }
        }

        /// <summary>
        /// The preferred width or height of the text with its tags parsed out.
        /// </summary>
        protected float PreferredOfParsed(bool width)
        {
            string src = m_Text;
            m_Text = ParseOutputText(src, false);
            float size = width ? base.preferredWidth : base.preferredHeight;
            m_Text = src;
            return size;
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (m_mRichText == null || m_links.Count == 0)
                return;
            Vector2 lp;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTransform, eventData.position, eventData.pressEventCamera, out lp))
                return;
            for (int i = 0; i < m_links.Count; i++)
            {
                LinkInfo li = m_links[i];
                for (int k = 0; k < li.boxes.Count; k++)
                {
                    if (li.boxes[k].Contains(lp))
                    {
                        m_mRichText.OnURichTextLink(eventData, li.id, li.text);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Called when the MRichText is released: the emoji leave the drawer group.
        /// </summary>
        public virtual void Released()
        {
            StopAniTimer();
            if (m_mRichText != null)
                m_mRichText.ClearAllDrawerData();
            m_links.Clear();
            m_spriteTags.Clear();
            m_spriteTagIndexs.Clear();
            m_spriteRects.Clear();
            m_mRichText = null;
        }
    }
}
