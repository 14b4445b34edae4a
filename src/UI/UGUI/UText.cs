/*
 * A UGUI Text that rewrites its own text whenever its vertices are marked dirty. "<br/>" tags
 * become CRLF line breaks, and when auto word wrap is on, ordinary spaces become no-break spaces
 * so lines are not split at them.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.UGUI
{
    public class UText : Text
    {
        /// <summary>
        /// Copied into m_autoWordWrap as each instance is constructed; later changes do not affect
        /// existing instances.
        /// </summary>
        public static bool globalAutoWordWrap = false;
        public static readonly string no_breaking_space = "\u00A0";

        [SerializeField]protected bool m_autoWordWrap = globalAutoWordWrap;
        /// <summary>
        /// 是否自动换行（默认关闭。打开后，自动替换' '，即禁止" "换行）
        /// </summary>
        public virtual bool autoWordWrap
        {
            set
            {
                if (m_autoWordWrap == value)
                    return;

                m_autoWordWrap = value;
                // Marking vertices dirty reruns the text replacement with the new setting.
                SetVerticesDirty();
            }
            get
            {
                return m_autoWordWrap;
            }
        }


        public override void SetVerticesDirty()
        {
            base.SetVerticesDirty();
            // Runs after the base call has queued the rebuild, so the rebuilt mesh uses the
            // rewritten text.
            ResetTextOnVerticesDirty();
        }
        /// <summary>
        /// 当顶点剧本信息脏时，重新设置
        /// </summary>
        protected virtual void ResetTextOnVerticesDirty()
        {
            ReplaceBRFlag();
            ClearBreakSpace();
        }
        /// <summary>
        /// 清理换行空格
        /// </summary>
        protected virtual void ClearBreakSpace()
        {
            if (!m_autoWordWrap)
                return;

            // Only U+0020 is replaced, and turning the option off later does not restore the
            // replaced spaces.
            if (text.Contains(" "))
                text = text.Replace(" ", no_breaking_space);
        }
        /// <summary>
        /// 替换换行标签
        /// </summary>
        protected virtual void ReplaceBRFlag()
        {
            text = text.Replace("<br/>", "\r\n");
        }
    }
}
