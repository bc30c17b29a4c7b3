/*
 * Grid pairs a visited flag with a Node; each Node holds its cell coordinates, world position,
 * barrier flag, parent link and two costs.
 */
using UnityEngine;

public class Grid
{
  
    public bool isVisited;
    public Node node;
}
public class Node
{
    // 网格位置
    public int x;
    public int y;
    public bool isBarrier;
    public int gCost;
    public int hCost;
    public Node Parent;
    public Vector3 Position;
    public Node(Vector3 pos, int x, int y)
    {
        Position = pos;
        this.x = x;
        this.y = y;
        gCost = 10;
    }
    /// <summary>
    /// Example: a new node has gCost 10, so with hCost 25 its FCost is 35.
    /// </summary>
    public int FCost
    {
        get { return gCost + hCost; }
    }

    public void SetBarrier(bool value)
    {
        isBarrier = value;
    }
}
