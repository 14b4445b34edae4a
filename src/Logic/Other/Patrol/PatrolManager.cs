/*
 * Stores precomputed patrol paths by integer id and runs the PatrolPlayer instances that follow
 * them. RegisterPath turns control points into a PatrolData whose PathData holds one position per
 * thirtieth of a second of Duration. The line type picks straight segments, a single fixed point
 * or a Catmull-Rom curve. PlayPatrol builds and starts a player from a list of ids, which it looks
 * up through GetPatrolData, so paths must be registered first. Update, hooked in by Init, advances
 * every running player until ReleasePatrol drops it.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Logic.Other.Patrol
{
    public class PatrolManager
    {
        private static PatrolManager s_Instance = null;
        public static PatrolManager Instance
        {
            get
            {
                if (s_Instance == null)
                    s_Instance = new PatrolManager();
                return s_Instance;
            }
        }
        protected Dictionary<int, PatrolData> m_dicData = new Dictionary<int, PatrolData>();
        public void Init() 
        {
            LogicBaseGlobal.RegisterUpdate(Update, "PatrolManager");
        }
        public void RegisterPath(int id,float Duration,float Delay,EEaseType easeType, EPatrolLineType lineType, List<Vector3> paths)
        {
            PatrolData data = new PatrolData();
            data.Delay = Delay;
            data.Duration = Duration;
            data.EaseType = easeType;
            data.LineType = lineType;
            // Sample count at 30 per second, truncated. Duration 2.5 gives 75 samples, and sample
            // i uses t = i/75, so the last sample stops at 74/75 rather than at the end.
            int length = (int)(Duration* 30);

            data.PathData = new Vector3[length];
            float[] rates = null;
            if (lineType == EPatrolLineType.Line)
            {

                data.Paths = paths.ToArray();
                // Each rate is the share of the total length reached at that point. For example,
                // (0,0,0), (3,0,4), (6,0,8) give rates 0, 0.5, 1.
                rates = new float[data.Paths.Length];
                rates[0] = 0;
                float allLength = 0;
                for (int i = 1; i < data.Paths.Length; i++)
                    allLength += Vector3.Distance(paths[i - 1], paths[i]);
                for (int i = 1; i < data.Paths.Length; i++)
                {
                    rates[i] = rates[i - 1] + Vector3.Distance(paths[i - 1], paths[i]) / allLength;
                }
                // Forces the end to exactly 1 so float rounding in the running sum cannot leave it
                // short.
                rates[data.Paths.Length - 1] = 1;
                data.Rates = rates;
                for (int i = 0; i < length; i++)
                {
                    data.PathData[i] = PatrolPathItem.LineInterp(data.Paths, data.Rates, (float)i / (float)length);
                    // A sample whose y is exactly 0 counts as having no height and is dropped onto
                    // the ground through PhysicsUtil.GetGroundHeight; any other y is kept.
                    if (data.PathData[i].y == 0.0f)
                    {
                        var temp = new Vector3(data.PathData[i].x, data.PathData[i].y, data.PathData[i].z);
                        data.PathData[i].y = PhysicsUtil.GetGroundHeight(temp);
                    }
                }
            }
            else if (lineType == EPatrolLineType.Fixed)
            {
                // A fixed path needs no samples: only the first point is grounded, and PathData
                // keeps its default zero vectors.
                data.Paths = paths.ToArray();
                if (data.Paths[0].y == 0.0f)
                {
                    var temp = new Vector3(data.Paths[0].x, data.Paths[0].y, data.Paths[0].z);
                    data.Paths[0].y = PhysicsUtil.GetGroundHeight(temp);
                }
            }
            else
            {
                // Pads both ends with mirrored control points so the curve passes through the
                // first and last supplied points.
                data.Paths = PatrolPathItem.PathControlPointGenerator(paths.ToArray());
                for (int i = 0; i < length; i++)
                {
                    data.PathData[i] = PatrolPathItem.Interp(data.Paths, (float)i / (float)length);
                    if (data.PathData[i].y == 0.0f)
                    {
                        var temp = new Vector3(data.PathData[i].x, data.PathData[i].y, data.PathData[i].z);
                        data.PathData[i].y = PhysicsUtil.GetGroundHeight(temp);
                    }
                }
            }
            // A repeated id replaces the earlier data.
            m_dicData[id] = data;
        }
        public PatrolData GetPatrolData(int id)
        {
            PatrolData data = null;
            // Gives null for an unregistered id.
            m_dicData.TryGetValue(id, out data);
            return data;
        }
        protected List<PatrolPlayer> m_ltRuns = new List<PatrolPlayer>();
        public PatrolPlayer PlayPatrol(LogicObjectBase RunObj, EPatrolLoopType loopType, string animName, List<int> pathids)
        {
            PatrolPlayer player = new PatrolPlayer();
            player.SetData(RunObj, loopType, animName, pathids);
            // The player is started before it is tracked, so its first segment's delay counts from
            // this call.
            player.Start();
            m_ltRuns.Add(player);
            return player;
        }
        public void ReleasePatrol(PatrolPlayer player)
        {
            if (player != null)
            {
                player.Release();
                // Removing the player after Release stops Update from reaching a player whose
                // internals were cleared.
                m_ltRuns.Remove(player);
            }
        }
        void Update()
        {
            for (int i = 0; i < m_ltRuns.Count; i++)
            {
                m_ltRuns[i].Update();
            }
        }
    }
    
}
