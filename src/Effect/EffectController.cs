/*
 * Plays visual effects by name, with one pool per name, and holds the per-effect settings in a
 * struct that Lua can reach. Init must run before anything else, because it creates the
 * name-to-pool table. PlayEffect and PlayEffect2 first check the global show switch, then get or
 * create the pool for the name and hand the request to it. ClearPool releases every pool and
 * empties the table, so the next request for a name builds a fresh pool.
 */
using System.Collections;
using UnityEngine;
using XLua;

namespace Effect
{
    // Called when the close button of an effect is clicked, with callbackParamOnClickCloseBtn.
    public delegate void OnClickCloseBtnCallback(object param);

    #region 数据结构定义
    /// <summary>
    /// Settings value passed by copy. Reset and Init change only the copy they are called on, so
    /// call them on the variable that will be handed on, not on a copy read from a property or
    /// readonly field.
    /// </summary>
    [LuaCallCSharp]
    public struct EffectData
    {
        /// <summary>
        /// Restores every field to its default, parent and sortingOrder included, so a reused value
        /// keeps no old callbacks. A plain new EffectData() has factor and scale 0 until this runs.
        /// </summary>
        public void Reset()
        {
            effectName = string.Empty;
            callback = null;
            callbackParam = null;
            factor = 1;
            eulerAngle = Vector3.zero;
            isAutoRecover = false;
            onclickCloseBtnCallback = null;
            callbackParamOnClickCloseBtn = null;
            position = Vector3.one * float.MaxValue;
            rotation = Quaternion.identity;
            scale = 1;
            followSourceScale = true;
            parent = null;
            isRelyParent= false;
            sortingOrder = 0;
        }
        /// <param name="_father">节点的父节点</param>
        public void Init(Transform _father,int _order)
        {
            // Sets only the parent and the sorting order and leaves every other field as it was;
            // Reset would wipe both, so Reset has to come before this.
            parent = _father;
            sortingOrder = _order;
        }
        
        #region 参数
  
        //需要播放的特效名字
        public string effectName;
        //播放结束后的回调
        public EffectEndCallback callback;
        //回调使用的参数
        public object callbackParam;
        //比例系数
        public float factor;
        //特效偏移的角度
        public Vector3 eulerAngle;
        //是否需要自动回收（销毁）
        public bool isAutoRecover;
        //点击关闭按钮的回调
        public OnClickCloseBtnCallback onclickCloseBtnCallback;
        //关闭按钮的回调中使用的参数
        public object callbackParamOnClickCloseBtn;
        //特效的粒子位置，默认值为float.MaxValue
        public Vector3 position;
        //粒子朝上位置
        public Quaternion rotation;
        //粒子相对于挂点的缩放
        public float scale;
        //是否跟随挂点的缩放
        public bool followSourceScale;
        /// <summary>
        /// 特效的父节点，根节点
        /// </summary>
        public Transform parent;
        /// <summary>
        /// 是否需要绑定父节点,跟随父节点坐标系
        /// </summary>
        public bool isRelyParent;
        /// <summary>
        /// 特效播放的层
        /// </summary>
        public int sortingOrder;
        #endregion
    };
    #endregion

    /// <summary>
    /// Owns the pool table; the show switch below gates both play methods.
    /// </summary>
    [LuaCallCSharp]
    public class EffectController: MyMonoSingleton<EffectController>
    {
        #region 变量
        //模型对象池池
        private Hashtable _pool;
        //是否是使用特效池，在打开关闭的时候比较有效。
        public bool CanPool = false;
        /// <summary>
        /// 关闭或者打开特效
        /// </summary>
        public bool bShowOrHideAllEffect = true;
        /// <summary>
        /// 设置特效路径，必须使用AssetsBundle
        /// </summary>
        public GetEffectName getEffectName;
        #endregion

        /// <summary>
        /// 初始化变量
        /// </summary>
        public void Init()
        {
            // Until this runs, _pool is null, and every member that touches it throws
            // NullReferenceException. Calling it again swaps in an empty table without calling
            // Release on the old pools.
            _pool = new Hashtable();
        }

        /// <summary>
        /// 删除缓存池
        /// </summary>
        public void ClearPool()
        {
            // 释放特效的资源
            foreach (var key in _pool.Keys)
            {
                // Each value is an EffectPool, because FindPool is the only code here that adds
                // entries.
                EffectPool p = _pool[key] as EffectPool;
                p.Release();
            }
            // Emptied after the loop, because changing a Hashtable while enumerating its keys
            // throws InvalidOperationException.
            _pool.Clear();
        }

        #region 播放特效
        /// <summary>
        /// 播放特效
        /// </summary>
        /// <param name="effectName">特效名称</param>
        /// <param name="pos">特效位置</param>
        /// <param name="euler">特效朝向</param>
        /// <param name="callback">播放结束回调</param>
        /// <param name="callbackParam">播放结束回调参数</param>
        public EffectObject PlayEffect2(string effectName, Vector3 pos, Vector3 euler, float factor, EffectEndCallback callback = null, object callbackParam = null, bool setForceRenderingOff = false)
        {
            // With effects switched off, the call logs and returns null without creating or
            // touching any pool.
            if (bShowOrHideAllEffect == false)
            {
                LogSystem.Instance.Log("effect controller is overide setting to show or hide all effect!!!");
                return null;
            }



            //查找缓存
            var effect = FindPool(effectName);
            if (effect == null)
            {
                LogSystem.Instance.LogWarning(string.Format("effect is missing {0}", effectName));
                return null;
            }
            // Differs from PlayEffect only in calling Play2 on the pool; both pass false as the
            // first argument unchanged.
            return effect.Play2(false, pos,euler, factor, callback, callbackParam, setForceRenderingOff);
        }


        /// <summary>
        /// 播放特效
        /// </summary>
        /// <param name="effectName">特效名称</param>
        /// <param name="pos">特效位置</param>
        /// <param name="euler">特效朝向</param>
        /// <param name="callback">播放结束回调</param>
        /// <param name="callbackParam">播放结束回调参数</param>
        public EffectObject PlayEffect(string effectName, Vector3 pos, Vector3 euler,float factor, EffectEndCallback callback = null, object callbackParam = null, bool setForceRenderingOff = false)
        {
            // Same gate as PlayEffect2: switched off means a log line and a null result.
            if (bShowOrHideAllEffect == false)
            {
                LogSystem.Instance.Log("effect controller is overide setting to show or hide all effect!!!");
                return null;
            }

            //查找缓存
            var effect = FindPool(effectName);
            if (effect == null)
            {
                LogSystem.Instance.LogWarning(string.Format("effect is missing {0}", effectName));
                return null;
            }
            return effect.Play(false, pos, euler, factor, callback, callbackParam, setForceRenderingOff);
        }
        #endregion
        /// <summary>
        /// 解除特效
        /// </summary>
        /// <param name="effect">特效对象</param>
        public void ReleaseEffect(EffectObject effect)
        {
            // A null effect throws NullReferenceException here.
            effect.Release();
        }
        /// <summary>
        /// 查找缓存
        /// </summary>
        EffectPool FindPool(string effectName)
        {
            // 加载特效
            if (!_pool.ContainsKey(effectName))
            {
                // The first request for a name creates its pool and stores it, and later calls
                // reuse it; a null name has already made ContainsKey throw ArgumentNullException.
                EffectPool pool = new EffectPool(effectName);
                _pool.Add(effectName, pool);
                return pool;
            }

            return _pool[effectName] as EffectPool;
        }
    }
}
