using UnityEngine;



/// <summary>
/// Grid cell record for A*. f is gone plus heuristic, and px/py point back to the parent cell so
/// the path can be rebuilt.
/// </summary>
public struct PathNode
{
    public int x;//x坐标
    public int y;
    public int f;//f值
    public int gone;//gone值
    public int heuristic;//heuristic值
    public int px;//父结点的x坐标
    public int py;
}
