/*
 * Moves a bound GameObject along a Catmull-Rom path over a set duration, with easing, looping and
 * facing options, and reports completion through a callback. Start takes either ready control
 * points or raw points; when control points are missing, the first running Update builds them from
 * the raw points with PathUtils. Each Update turns elapsed time into an eased 0 to 1 rate, samples
 * the path and sets facing. It then writes the position after passing it through
 * CameraShakeController. Destory returns all fields to defaults so PathManager can pool the
 * instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Logic.Others.Path
{
    public class PathPlayer
    {

        protected GameObject BindObject = null;
        protected Vector3[] nodes = null;
        /// <summary>
        /// Raw points as given to Start; the list is not copied, so the start-point insertion in
        /// Update changes the caller's list.
        /// </summary>
        protected List<Vector3> rawnodes;
        protected float m_fStartTime = 0;
        protected bool m_isInvert = false;
        protected float m_fDuration = 0;
        protected PathRunCompleted m_completedFunc = null;
        protected object m_completedParam = null;
        protected bool m_bIsRun = false;
        protected bool m_bIsFlash = false;
        public GameObject LookTarget = null;
        public PathLookType LookType = PathLookType.FollowPath;
        public EEaseType EaseType = EEaseType.linear;
        public PathLoopType LoopType = PathLoopType.Once;
        public bool CanDestory = false;
        public void SetBindObject(GameObject moveObject)
        {
            BindObject = moveObject;
        }
        public void SetCompleted(PathRunCompleted func, object param)
        {
            m_completedFunc = func;
            m_completedParam = param;
        }
        public void Start(bool isFlash, List<Vector3> rawPath, Vector3[] path, float delay, float duration)
        {
            m_bIsFlash = isFlash;
            m_bIsRun = true;
            rawnodes = rawPath;
            nodes = path;
            m_fDuration = duration;
            // A positive delay makes Update return early until that moment arrives.
            m_fStartTime = Time.time + delay;
        }
        public void Stop()
        {
            m_bIsRun = false;
        }
        protected void Completed()
        {
            m_bIsRun = false;
            if (m_completedFunc != null)
            {
                m_completedFunc(m_completedParam);
            }
        }
        public void Update()
        {
            float deltime = Time.time - m_fStartTime;
            // Nothing happens before the start time, while stopped, or when no object is bound.
            if (deltime < 0 || !m_bIsRun || BindObject == null)
                return;
            if (nodes == null)
            {
                if (rawnodes == null)
                {
                    // With neither control points nor raw points there is nothing to follow, so
                    // the run completes at once.
                    Completed();
                    return;
                }
                if (!m_bIsFlash)
                {
                    // Unless isFlash is set, the object's current position becomes the first
                    // point, so the path begins where the object already is.
                    rawnodes.Insert(0, BindObject.transform.position);
                }
                nodes = PathUtils.PathControlPointGenerator(rawnodes.ToArray());
            }
            if (deltime >= m_fDuration)
            {
                // Once completes and stops, PingPong flips direction, and any other loop type
                // simply restarts. Time past the end is dropped, because the restart counts from
                // now.
                if (LoopType == PathLoopType.Once)
                {
                    Completed();
                    return;
                }
                else if (LoopType == PathLoopType.PingPong)
                    m_isInvert = !m_isInvert;
                m_fStartTime = Time.time;
                deltime = 0;
            }
            // For example, duration 4 with 1 second elapsed gives a rate of 0.25 before easing;
            // when inverted, 0.25 becomes 0.75.
            float rate = deltime / m_fDuration;
            rate = EaseUtils.Instance.GetValue(0, 1, rate, EaseType);
            if (m_isInvert)
                rate = 1 - rate;
            Vector3 pathPos = PathUtils.Interp(nodes, rate);
            if (LookType == PathLookType.FollowPath)
            {
                // Facing is computed from the current position before the object moves, so it
                // looks along its next step.
                BindObject.transform.forward = pathPos - BindObject.transform.position;
            }
            else if (LookType == PathLookType.LookAt)
            {
                if (LookTarget != null)
                {
                    BindObject.transform.LookAt(LookTarget.transform);
                }
            }
            // The object is placed at the value the shake controller returns, not at the raw path
            // point.
            pathPos = CameraShakeController.Instance.Update(ref pathPos, BindObject.transform);
            BindObject.transform.position = pathPos;
        }

        public delegate void PathRunCompleted(System.Object attachParam);

        public void Destory()
        {
            BindObject = null;
            nodes = null;
            rawnodes = null;
            m_fStartTime = float.MinValue;
            m_isInvert = false;
            m_fDuration = 0;
            m_completedFunc = null;
            m_completedParam = null;
            m_bIsRun = false;
            m_bIsFlash = false;
            LookTarget = null;
            LookType = PathLookType.FollowPath;
            EaseType = EEaseType.linear;
            LoopType = PathLoopType.Once;
        }
    }
}
