using System.Collections.Generic;
using UnityEngine;

namespace Effect
{
    /// <summary>
    /// The EffectObjects of one effect name. Play takes a free object (or makes one) and plays it;
    /// an object that ends or is released comes back here when EffectController.CanPool is set.
    /// </summary>
    public class EffectPool
    {
        protected string m_EffectName;
        protected Stack<EffectObject> m_FreeObjects = new Stack<EffectObject>();
        protected List<EffectObject> m_PlayingObjects = new List<EffectObject>();
        protected System.Action<EffectObject> m_OnRecover;

        public EffectPool(string effectName)
        {
            m_EffectName = effectName;
            m_OnRecover = OnRecover;
        }

        /// <summary>
        /// Plays the effect under the name given by EffectController.getEffectName (when set).
        /// duration is in seconds, 0 or less lasts until Release; isLoop always lasts until
        /// Release; forceRenderOff plays it hidden, for the caller to show.
        /// </summary>
        public EffectObject Play(bool isLoop, Vector3 pos, Vector3 euler, float duration, EffectEndCallback callback, object callbackParam, bool forceRenderOff)
        {
            GetEffectName getName = EffectController.Instance.getEffectName;
            return PlayRes(getName != null ? getName(m_EffectName) : m_EffectName, isLoop, pos, euler, duration, callback, callbackParam, forceRenderOff);
        }

        /// <summary>
        /// As Play, but the effect name is already the resource path.
        /// </summary>
        public EffectObject Play2(bool isLoop, Vector3 pos, Vector3 euler, float duration, EffectEndCallback callback, object callbackParam, bool forceRenderOff)
        {
            return PlayRes(m_EffectName, isLoop, pos, euler, duration, callback, callbackParam, forceRenderOff);
        }

        protected EffectObject PlayRes(string resPath, bool isLoop, Vector3 pos, Vector3 euler, float duration, EffectEndCallback callback, object callbackParam, bool forceRenderOff)
        {
            if (string.IsNullOrEmpty(resPath))
            {
                return null;
            }
            EffectObject effect = m_FreeObjects.Count > 0 ? m_FreeObjects.Pop() : new EffectObject();
            effect.OnRecover = m_OnRecover;
            m_PlayingObjects.Add(effect);
            effect.Play(resPath, pos, euler, isLoop ? -1f : duration, callback, callbackParam);
            if (forceRenderOff)
            {
                effect.Visible = false;
            }
            return effect;
        }

        protected void OnRecover(EffectObject effect)
        {
            m_PlayingObjects.Remove(effect);
            if (EffectController.Instance.CanPool && !m_FreeObjects.Contains(effect))
            {
                m_FreeObjects.Push(effect);
            }
        }

        /// <summary>
        /// Releases every playing effect of this name and drops the free ones.
        /// </summary>
        public void Release()
        {
            EffectObject[] playing = m_PlayingObjects.ToArray();
            for (int i = 0; i < playing.Length; i++)
            {
                playing[i].OnRecover = null;
                playing[i].Release();
            }
            m_PlayingObjects.Clear();
            m_FreeObjects.Clear();
        }
    }
}
