// Stand-in for the Unity engine (a host that is not rebuilt): the work the engine finishes over frames (async loads, web requests),
// run at the start of each EngineHost.Frame together with the input edges and the trigger messages.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class AsyncWork
    {
        static readonly List<Func<bool>> s_Work = new List<Func<bool>>();

        /// <summary>Adds a step that runs once a frame until it returns true.</summary>
        internal static void Add(Func<bool> step) { lock (s_Work) s_Work.Add(step); }
        /// <summary>Finishes the operation on the next frame, running done first; returns the step, for RunNow.</summary>
        internal static Func<bool> NextFrame(AsyncOperation op, Action done)
        {
            bool ran = false;
            Func<bool> step = () => { if (!ran) { ran = true; done?.Invoke(); op.SetDone(); } return true; };
            Add(step);
            return step;
        }
        /// <summary>Runs a pending step at once (Unity completes a load synchronously when its result is read early).</summary>
        internal static void RunNow(Func<bool> step)
        {
            if (step == null) return;
            lock (s_Work) s_Work.Remove(step);
            step();
        }
        internal static void Pump()
        {
            Func<bool>[] work;
            lock (s_Work) work = s_Work.ToArray();
            foreach (Func<bool> step in work)
            {
                bool finished;
                try { finished = step(); }
                catch (Exception e) { Debug.LogException(e); finished = true; }
                if (finished) lock (s_Work) s_Work.Remove(step);
            }
        }
        internal static void Reset() { lock (s_Work) s_Work.Clear(); }
    }

    public static partial class EngineHost
    {
        static partial void OnFrameStart()
        {
            Input.BeginFrame();
            AsyncWork.Pump();
            Physics.StepTriggers();
        }
        static partial void OnReset()
        {
            Input.Reset();
            Microphone.Reset();
            Physics.ResetTriggers();
            AsyncWork.Reset();
            SceneManagement.SceneManager.ResetScenes();
        }
    }
}
