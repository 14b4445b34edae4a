/*
 * Per-property tween state and factories for it. TwProDataBase sets the order in which a
 * TweenObjData drives an entry: Init, Start, Update with eased progress from 0 to 1, OnEnd, and
 * RevertValue between loops. TypeTwProData<T> keeps a start value, a target, their difference and
 * the current value. It reads the start through a getter delegate and writes the current value
 * through DoSetValue. The float and Vector2 subclasses interpolate linearly and write through a
 * setter delegate, while TweenProData reads and writes a named property by reflection.
 * TwProDataCtrl takes pooled instances and binds getter/setter pairs for common MUIBase
 * properties.
 */
using UI.MUI;
using System;
using System.Reflection;
using UI.UICtrl.ObjPool;
using UnityEngine;
using UnityEngine.UI;

namespace UI.UICtrl.Tween
{
    /// <summary>
    /// Implements IRecyclable so the typed pool in TweenObjData can reset and reuse each entry.
    /// </summary>
    public class TwProDataBase : IRecyclable
    {
        public TweenObjData tObjData;
        public MUIBase mUi;
        public bool hasOriginalValue;

        public TwProDataBase()
        {
            // Running ResetData here gives a new instance the same state as one just reset by the
            // pool.
            ResetData();
        }

        public virtual void ResetData()
        {
            tObjData = null;
            mUi = null;
            hasOriginalValue = false;
        }

        /// <summary>
        /// The pro argument is unused here; only TweenProData reads it. mUi comes from an as-cast,
        /// so it is null when the target is not an MUIBase. The helpers in TwProDataCtrl
        /// dereference mUi, so they need an MUIBase target.
        /// </summary>
        public virtual void Init(TweenObjData objData, string pro)
        {
            tObjData = objData;
            mUi = tObjData.obj as MUIBase;
        }

        /// <summary>
        /// Marks that a start value was supplied before Start, so Start jumps to that value instead
        /// of reading the live one.
        /// </summary>
        public virtual void SetOriginalValue()
        {
            hasOriginalValue = true;
        }

        public virtual void Start()
        {
        }
        public virtual void Update(float p)
        {
        }
        public virtual void OnEnd()
        {
        }
        public virtual void RevertValue()
        {
        }

        /// <summary>
        /// Called when the typed pool will not keep this object; it only drops the references.
        /// </summary>
        public virtual void GiveUp()
        {
            tObjData = null;
            mUi = null;
        }
    }

    /// <summary>
    /// As the code below uses them, ov is the start value, tv the target, dv is tv minus ov, and cv
    /// is the value last computed for writing.
    /// </summary>
    public class TypeTwProData<T> : TwProDataBase
    {
        public T ov;
        public T tv;
        public T dv;
        public T cv;
        /// <summary>
        /// Reads the live value when no start value was given. When it is null, DoGetValue returns
        /// default(T), which is 0 for float.
        /// </summary>
        public TweenProGetFunc<T> twProGetFunc = null;

        public override void ResetData()
        {
            twProGetFunc = null;
            base.ResetData();
        }

        public virtual void Init(TweenObjData objData, string pro, T targetValue)
        {
            base.Init(objData, pro);
            tv = targetValue;
        }

        public virtual void SetOriginalValue(T originalValue)
        {
            base.SetOriginalValue();
            ov = originalValue;
        }

        protected virtual T DoGetValue()
        {
            if (twProGetFunc != null)
                return twProGetFunc(this);
            return default(T);
        }
        protected virtual void DoSetValue()
        {
        }

        /// <summary>
        /// If a start value was supplied, cv is set to it and written, so the property jumps there;
        /// otherwise the current property value becomes ov. Either way AfterStart derives the
        /// difference afterwards, so dv is valid only after this runs.
        /// </summary>
        public override void Start()
        {
            if (hasOriginalValue)
            {
                cv = ov;
                DoSetValue();
            }
            else
                SetOriginalValue(DoGetValue());
            AfterStart();
        }
        protected virtual void AfterStart()
        {
        }

        /// <summary>
        /// The current value is recomputed from the eased progress every frame rather than
        /// accumulated, so skipped frames cause no drift.
        /// </summary>
        public override void Update(float p)
        {
            base.Update(p);
            CalcCurValue(p);
            DoSetValue();
        }
        protected virtual void CalcCurValue(float p)
        {
        }

        /// <summary>
        /// Writes the exact target, because the last Update ran with progress below 1 and the
        /// loop-end frame calls OnEnd instead of Update.
        /// </summary>
        public override void OnEnd()
        {
            base.OnEnd();
            cv = tv;
            DoSetValue();
        }

        /// <summary>
        /// Swaps start and target and recomputes the difference so the next loop runs backwards: ov
        /// 0 and tv 100 become ov 100, tv 0 and dv -100. cv is left unchanged.
        /// </summary>
        public override void RevertValue()
        {
            T temp = tv;
            tv = ov;
            ov = temp;
            AfterStart();
        }
    }

    public class FloatTwProData : TypeTwProData<float>
    {
        public FloatTwProSetFunc twProSetFunc = null;

        /// <summary>
        /// Zeroes all four values before the base reset, so a reused instance starts with no
        /// leftover values.
        /// </summary>
        public override void ResetData()
        {
            ov = 0;
            tv = 0;
            dv = 0;
            cv = 0;
            twProSetFunc = null;
            base.ResetData();
        }

        protected override void DoSetValue()
        {
            if (twProSetFunc != null)
                twProSetFunc(this);
        }
        protected override void AfterStart()
        {
            dv = tv - ov;
        }
        /// <summary>
        /// Linear in p, since the caller has already applied easing to p. With ov 10, tv 50 and p
        /// 0.25: dv is 40, so cv is 10 + 40 * 0.25 = 20.
        /// </summary>
        protected override void CalcCurValue(float p)
        {
            cv = ov + dv * p;
        }

        public delegate void FloatTwProSetFunc(FloatTwProData proData);
    }

    public class Vector2TwProData : TypeTwProData<Vector2>
    {
        public Vct2TwProSetFunc twProSetFunc = null;

        public override void ResetData()
        {
            ov = Vector2.zero;
            tv = Vector2.zero;
            dv = Vector2.zero;
            cv = Vector2.zero;
            twProSetFunc = null;
            base.ResetData();
        }

        protected override void DoSetValue()
        {
            if (twProSetFunc != null)
                twProSetFunc(this);
        }
        protected override void AfterStart()
        {
            dv = tv - ov;
        }
        /// <summary>
        /// Component-wise form of the float case: ov (0,0), tv (100,50) and p 0.5 give cv (50,25).
        /// </summary>
        protected override void CalcCurValue(float p)
        {
            cv = ov+ dv * p;
        }

        public delegate void Vct2TwProSetFunc(Vector2TwProData proData);
    }

    /// <summary>
    /// Tweens a property found by name on the target object, converting between float and the
    /// property's own type.
    /// </summary>
    public class TweenProData : FloatTwProData
    {
        public PropertyInfo pi;

        public override void ResetData()
        {
            pi = null;
            base.ResetData();
        }

        public override void Init(TweenObjData objData, string pro, float targetValue)
        {
            base.Init(objData, pro, targetValue);
            // GetProperty with just a name searches public properties by exact name and returns
            // null when there is none. DoSetValue then writes nothing.
            pi = tObjData.obj.GetType().GetProperty(pro);
        }

        /// <summary>
        /// Replaces the delegate read: the boxed property value is converted to float, so an int 3
        /// reads as 3f.
        /// </summary>
        protected override float DoGetValue()
        {
            return (float)Convert.ChangeType(
                pi.GetValue(tObjData.obj, null),
                typeof(float)
            );
        }

        protected override void DoSetValue()
        {
            if (pi == null || tObjData == null || tObjData.obj == null) return;
            // cv is converted to the property's type before it is assigned. For an int property,
            // Convert rounds to the nearest whole number, so 2.6 is written as 3.
            pi.SetValue(tObjData.obj, Convert.ChangeType(cv, pi.PropertyType), null);
        }

        public override void GiveUp()
        {
            pi = null;
            base.GiveUp();
        }
    }

    public class TwProDataCtrl
    {

        /// <summary>
        /// Instances come from the shared typed pool in TweenObjData and may be reused ones that
        /// were already reset. The caller still has to Init them and add them to a TweenObjData,
        /// whose reset returns them to that pool.
        /// </summary>
        public static FloatTwProData CreateFloatTwData(TweenProGetFunc<float> getFunc, FloatTwProData.FloatTwProSetFunc setFunc)
        {
            var twData = TweenObjData.GetTweenProData<FloatTwProData>();
            twData.twProGetFunc = getFunc;
            twData.twProSetFunc = setFunc;
            return twData;
        }
        public static Vector2TwProData CreateVector2TwData(TweenProGetFunc<Vector2> getFunc, Vector2TwProData.Vct2TwProSetFunc setFunc)
        {
            var twData = TweenObjData.GetTweenProData<Vector2TwProData>();
            twData.twProGetFunc = getFunc;
            twData.twProSetFunc = setFunc;
            return twData;
        }

        /// <summary>
        /// No delegates are bound; reads and writes go through reflection once Init has named the
        /// property.
        /// </summary>
        public static TweenProData CreateTweenProData()
        { 
            return TweenObjData.GetTweenProData<TweenProData>();
        }

        /// <summary>
        /// The helpers below are getter/setter pairs matching the delegate types. Getters take the
        /// base type; setters take the typed data and write its cv to mUi.
        /// </summary>
        public static Vector2 GetAnchoredPosition(TwProDataBase proData)
        {
            return proData.mUi.anchoredPosition;
        }
        public static void SetAnchoredPosition(Vector2TwProData proData)
        {
            proData.mUi.anchoredPosition = proData.cv;
        }
        public static Vector2TwProData CreateAnchoredPositionTwData()
        {
            return CreateVector2TwData(GetAnchoredPosition, SetAnchoredPosition);
        }

        public static float GetAnchoredPositionX(TwProDataBase proData)
        {
            return proData.mUi.anchoredPositionX;
        }
        public static void SetAnchoredPositionX(FloatTwProData proData)
        {
            proData.mUi.anchoredPositionX = proData.cv;
        }
        public static FloatTwProData CreateAnchoredPositionXTwData()
        {
            return CreateFloatTwData(GetAnchoredPositionX, SetAnchoredPositionX);
        }

        public static float GetAnchoredPositionY(TwProDataBase proData)
        {
            return proData.mUi.anchoredPositionY;
        }
        public static void SetAnchoredPositionY(FloatTwProData proData)
        {
            proData.mUi.anchoredPositionY = proData.cv;
        }
        public static FloatTwProData CreateAnchoredPositionYTwData()
        {
            return CreateFloatTwData(GetAnchoredPositionY, SetAnchoredPositionY);
        }

        public static Vector2 GetSize(TwProDataBase proData)
        {
            return proData.mUi.size;
        }
        public static void SetSize(Vector2TwProData proData)
        {
            proData.mUi.size = proData.cv;
        }
        public static Vector2TwProData CreateSizeTwData()
        {
            return CreateVector2TwData(GetSize, SetSize);
        }

        public static float GetWidth(TwProDataBase proData)
        {
            return proData.mUi.width;
        }
        public static void SetWidth(FloatTwProData proData)
        {
            proData.mUi.width = proData.cv;
        }
        public static FloatTwProData CreateWidthTwData()
        {
            return CreateFloatTwData(GetWidth, SetWidth);
        }

        public static float GetHeight(TwProDataBase proData)
        {
            return proData.mUi.height;
        }
        public static void SetHeight(FloatTwProData proData)
        {
            proData.mUi.height = proData.cv;
        }
        public static FloatTwProData CreateHeightTwData()
        {
            return CreateFloatTwData(GetHeight, SetHeight);
        }

        public static float GetAlpha(TwProDataBase proData)
        {
            return proData.mUi.alpha;
        }
        public static void SetAlpha(FloatTwProData proData)
        {
            proData.mUi.alpha = proData.cv;
        }
        public static FloatTwProData CreateAlphaTwData()
        {
            return CreateFloatTwData(GetAlpha, SetAlpha);
        }

        public static float GetScaleX(TwProDataBase proData)
        {
            return proData.mUi.scaleX;
        }
        public static void SetScaleX(FloatTwProData proData)
        {
            proData.mUi.scaleX = proData.cv;
        }
        public static FloatTwProData CreateScaleXTwData()
        {
            return CreateFloatTwData(GetScaleX, SetScaleX);
        }

        public static float GetScaleY(TwProDataBase proData)
        {
            return proData.mUi.scaleY;
        }
        public static void SetScaleY(FloatTwProData proData)
        {
            proData.mUi.scaleY = proData.cv;
        }
        public static FloatTwProData CreateScaleYTwData()
        {
            return CreateFloatTwData(GetScaleY, SetScaleY);
        }

        public static float GetScaleZ(TwProDataBase proData)
        {
            return proData.mUi.scaleZ;
        }
        public static void SetScaleZ(FloatTwProData proData)
        {
            proData.mUi.scaleZ = proData.cv;
        }
        public static FloatTwProData CreateScaleZTwData()
        {
            return CreateFloatTwData(GetScaleZ, SetScaleZ);
        }

        public static float GetScaleXYZ(TwProDataBase proData)
        {
            return proData.mUi.scaleXYZ;
        }
        public static void SetScaleXYZ(FloatTwProData proData)
        {
            proData.mUi.scaleXYZ = proData.cv;
        }
        /// <summary>
        /// scaleXYZ is one float for all three axes, so it tweens with the float data type.
        /// </summary>
        public static FloatTwProData CreateScaleXYZTwData()
        {
            return CreateFloatTwData(GetScaleXYZ, SetScaleXYZ);
        }
    }
}
