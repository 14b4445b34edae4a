/*
 * Serialized, inspector-editable settings that describe a sequence of frames, each of which sets
 * fixed property values on an FNumItem's floatUi. FNumCfg holds the ordered frames. Each
 * FNumFrameCfg holds property entries. Each FNumProCfg picks, by its type, one setter from a
 * static table: alpha, anchored X, anchored Y or uniform scale. Init on FNumCfg has to run before
 * any frame is applied. It cascades down so every entry binds its setter, and an unbound entry
 * does nothing.
 */
using UI.MUI;
using System;
using UI.UICtrl.ObjPool;
using UnityEngine;

namespace UI.UICtrl.FloatNum
{
    [System.Serializable]
    public class FNumCfg
    {
        [SerializeField]
        protected int m_id = -1;
        [SerializeField]
        protected Vector2 m_offPos = Vector2.zero;
        [SerializeField]
        protected MFloatCon m_muiTemp = null;
        [SerializeField]
        protected string m_prefix = string.Empty;
        [SerializeField]
        protected bool m_contentIsChar = true;
        [SerializeField]
        protected FNumFrameCfg[] m_frames = null;

        /// <summary>
        /// Call once after deserialization and before any RefreshPros. It cascades to every frame
        /// so that each property entry binds its setter from its serialized type. A null frame
        /// array is allowed and skipped.
        /// </summary>
        public virtual void Init()
        {
            if (m_frames == null) return;
            for (int i = 0; i < m_frames.Length; i++)
                m_frames[i].Init();
        }

        public virtual int id
        {
            get { return m_id; }
            set { m_id = value; }
        }
        public virtual Vector2 offPos
        {
            get { return m_offPos; }
            set { m_offPos = value; }
        }
        public virtual MFloatCon muiTemp
        {
            get { return m_muiTemp; }
            set { m_muiTemp = value; }
        }
        public virtual string prefix
        {
            get { return m_prefix; }
            set { m_prefix = value; }
        }
        public virtual bool contentIsChar
        {
            get { return m_contentIsChar; }
            set { m_contentIsChar = value; }
        }
        public virtual FNumFrameCfg[] frames
        {
            get { return m_frames; }
            set { m_frames = value; }
        }
        /// <summary>
        /// Bounds-checked lookup: a null array, or an index outside 0..frameNum-1, returns null
        /// rather than throwing.
        /// </summary>
        public virtual FNumFrameCfg GetFrame(int index)
        {
            if (m_frames == null || index < 0 || index >= m_frames.Length) return null;
            return m_frames[index];
        }
        public virtual int frameNum
        {
            get { return m_frames == null ? 0 : m_frames.Length; }
        }
    }

    [System.Serializable]
    public class FNumFrameCfg
    {
        [SerializeField]
        protected float m_duration = -1;
        [SerializeField]
        protected FNumProCfg[] m_proCfgs = null;

        public virtual void Init()
        {
            if (m_proCfgs == null) return;
            for (int i = 0; i < m_proCfgs.Length; i++)
                m_proCfgs[i].RefreshCfgType();
        }

        public virtual float duration
        {
            get { return m_duration; }
            set { m_duration = value; }
        }
        public virtual FNumProCfg[] proCfgs
        {
            get { return m_proCfgs; }
            set { m_proCfgs = value; }
        }
        /// <summary>
        /// Applies every property entry in array order to the item's floatUi. A null item, a null
        /// floatUi or a null entry array makes it a no-op. Later entries of the same type overwrite
        /// earlier ones: alpha entries 0.2 then 0.8 leave alpha at 0.8.
        /// </summary>
        public virtual void RefreshPros(FNumItem fnItem)
        {
            if (fnItem == null || fnItem.floatUi == null || m_proCfgs == null) return;
            foreach (var pc in m_proCfgs)
                pc.RefreshPro(fnItem);
        }
    }

    [System.Serializable]
    public class FNumProCfg
    {
        [SerializeField]
        protected FNProCfgType m_cfgType = FNProCfgType.alpha;
        [SerializeField]
        protected float m_value = 0;


        /// <summary>
        /// RefreshCfgType indexes this table by the integer value of FNProCfgType, so its order
        /// must match the enum's order. Position 0 sets alpha, 1 anchored X, 2 anchored Y and 3
        /// uniform scale. An enum value outside 0..3 has no entry here.
        /// </summary>
        public static RefreshUiProValueFunc[] RefreshUiProValueFuncs = new RefreshUiProValueFunc[]
        {
            RefreshUiAlphaValue,
            RefreshUiAnchoredPosXValue,
            RefreshUiAnchoredPosYValue,
            RefreshUiScaleValue,
        };
        public static void RefreshUiAlphaValue(MUIBase ui, FNumProCfg pc)
        {
            ui.alpha = pc.value;
        }
        public static void RefreshUiAnchoredPosXValue(MUIBase ui, FNumProCfg pc)
        {
            ui.anchoredPositionX = pc.value;
        }
        public static void RefreshUiAnchoredPosYValue(MUIBase ui, FNumProCfg pc)
        {
            ui.anchoredPositionY = pc.value;
        }
        public static void RefreshUiScaleValue(MUIBase ui, FNumProCfg pc)
        {
            ui.scaleXYZ = pc.value;
        }

        /// <summary>
        /// The setter chosen from the table. It stays null until RefreshCfgType runs, and while it
        /// is null RefreshUiProValue does nothing.
        /// </summary>
        protected RefreshUiProValueFunc funcRefreshUiProValue = null;
        public virtual FNProCfgType cfgType
        {
            get { return m_cfgType; }
            // Setting the type through this property rebinds the setter at once. A value written
            // straight into m_cfgType, as deserialization does, needs a later RefreshCfgType.
            set
            {
                m_cfgType = value;
                RefreshCfgType();
            }
        }
        public virtual void RefreshCfgType()
        {
            funcRefreshUiProValue = RefreshUiProValueFuncs[(int)m_cfgType];
        }
        public virtual float value
        {
            get { return m_value; }
            set { m_value = value; }
        }

        public virtual void RefreshPro(FNumItem fnItem)
        {
            RefreshUiProValue(fnItem.floatUi);
        }
        public virtual void RefreshUiProValue(MUIBase ui)
        {
            if (funcRefreshUiProValue != null)
                funcRefreshUiProValue(ui, this);
        }
    }
}
