/*
 * Plays a spline path on a bound object at runtime and previews it in the editor. Start builds a
 * PathPlayer from the first nodeCount nodes, and Update pushes the current inspector settings to
 * it every frame. When the object is selected and the game is not playing, the gizmo draws the
 * curve and places the bound object at fraction RunRate along it.
 */
using System.Collections.Generic;
using UnityEngine;

using Logic.Others.Path;

public class PathComponent : MonoBehaviour
{
	public bool initialized = false;
	public string pathName = "";
	public string initialName = "";
	public Color pathColor = Color.cyan;
	public float RunRate = 0;	
	public int nodeCount = 0;
    /// <summary>
    /// Only the first nodeCount entries are played, so nodeCount must not exceed nodes.Count.
    /// </summary>
    public List<Vector3> nodes = new List<Vector3>() { Vector3.zero , Vector3.zero };  //these are the points defining the shape of the spline (not including control points)
    protected PathPlayer m_player = null;

    public PathLookType lookType = PathLookType.FollowPath;
    public EEaseType easeType = EEaseType.linear;
    public PathLoopType loopType = PathLoopType.PingPong;
    public GameObject BindObject = null;
    public GameObject LookTarget = null;
    public float Delay = 0.0f;
    public float Duration = 0.0f;

    public bool Flash = false;

    void Start()
    {
        // Without a bound object no player is made, and Update does nothing.
        if (BindObject == null) return;

        m_player = new PathPlayer();
        List<Vector3> rawPath = new List<Vector3>();
        for (int i = 0; i < nodeCount; ++i)
        {
            rawPath.Add(nodes[i]);
        }
        m_player.Start(Flash, rawPath , null,Delay,Duration);
    }

    void  Update()
    {
        if (m_player != null)
        {
            // Settings are copied every frame, so inspector changes take effect while playing.
            m_player.SetBindObject(BindObject);
            m_player.EaseType = easeType;
            m_player.LookType = lookType;
            m_player.LoopType = loopType;
            m_player.LookTarget = LookTarget;
            m_player.Update();
        }
    }

    void OnDrawGizmosSelected()
    {
        if (enabled)
        {

            if (nodes.Count > 0)
            {
        
                // Builds the control points from the nodes, then draws the curve through them.
                Vector3[] path = PathUtils.PathControlPointGenerator(nodes.ToArray());

                PathUtils.DrawPathHelper(path, pathColor);

                if (BindObject != null && !Application.isPlaying)
                {
                    BindObject.transform.position = PathUtils.Interp(path, RunRate);
                    if (lookType == PathLookType.LookAt && LookTarget != null)
                    {
                          BindObject.transform.LookAt(LookTarget.transform);
                    }
                    else if (lookType == PathLookType.FollowPath)
                    {
                        // The bound object faces a point a further 0.05 along the curve.
                        var loop = PathUtils.Interp(path, RunRate + 0.05f);
                        BindObject.transform.forward  = loop - BindObject.transform.position;
                    }
                }
            }
        }
    }
}
