/*
 * Finds a route across the GridManager's grid of nodes with an A* search and keeps it in Path for
 * other code to read. A caller starts a search with either FindingPath overload, which stores the
 * begin and end nodes and raises isFindingPath. Update then runs FindingPaths, which moves nodes
 * from the open list to the closed list. When it reaches the end node, GeneratePath walks Parent
 * links back to the start. The open list, closed list, path and curIndex carry over between
 * searches; only ResetPath empties them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AStarManager : USingleton<AStarManager>
{
    /// <summary>
    /// Nodes still to expand. The list is scanned linearly for the best cost each step; among exact
    /// ties the earliest entry wins, because the comparison is strict.
    /// </summary>
    List<Node> openedList = new List<Node>();

    /// <summary>
    /// Nodes already expanded; neighbours found here are skipped.
    /// </summary>
    HashSet<Node> closedList = new HashSet<Node>();

    bool isFindingPath = false;

    public bool IsFindingPath
    {
        get { return isFindingPath; }
        set { isFindingPath = value; }
    }

    Node _beginNode = null;

    Node _endNode = null;

    /// <summary>
    /// While the flag is raised, the whole search runs to completion inside this one frame's call.
    /// </summary>
    void Update()
    {
        if (isFindingPath)
        {
            FindingPaths();
        }
    }

    bool ShowPathDebug = true;

    bool ShowGridDebug = false;

    List<Node> path = new List<Node>();

    public List<Node> Path
    {
        get
        {
            return path;
        }
    }

    [HideInInspector]
    public int curIndex = 0;

    void OnDrawGizmos()
    {
        if (ShowPathDebug && path != null && path.Count > 0)
        {
            // index runs one ahead of item, so each drawn segment joins a node to the next one in
            // the path. The last node only ends a segment.
            int index = 1;
            foreach (Node item in path)
            {
                if (index < path.Count)
                {
                    Node nonde = path[index];
                    Debug.DrawLine(item.Position, nonde.Position, Color.green);
                    index++;
                }
            }
        }

        // Barrier cells are drawn as 100 by 100 by 1 cubes at each node's position, over every row
        // and line the ExploreModel reports.
        if (ShowGridDebug)
        {
            int row = ExploreModel.Instance.TotalRows;
            int line = ExploreModel.Instance.TotalLines;
            Grid[,] tempGrid = GridManager.Instance.grids;
            Vector3 size = new Vector3(100, 100, 1);
            for (int i = 0; i < row; i++)
            {
                for (int j = 0; j < line; j++)
                {
                    Grid tempGird = tempGrid[i, j];
                    if (tempGird.node.isBarrier)
                    {
                        Gizmos.DrawCube(tempGird.node.Position, size);
                    }
                }
            }
        }
    }


    public void FindingPath(Node beginNode, Node endNode, bool isAutoFinding)
    {
        //Reset BeginNode & EndNode
        _beginNode = beginNode;
        _endNode = endNode;

        // The end node is replaced until it is walkable and differs from the begin node. A manual
        // search moves to the first neighbour of the current end grid; an automatic one picks a
        // random grid cell.
        while (_endNode.isBarrier || _endNode == null || _beginNode == _endNode)
        {
            DYLogger.LogWarning("The end node is a barrier.Try to reset the endNode in a moment.");
            int x = UnityEngine.Random.Range(0, ExploreModel.Instance.TotalRows);
            int y = UnityEngine.Random.Range(0, ExploreModel.Instance.TotalLines);
            if (!isAutoFinding)
            {
                Grid grid = GridManager.Instance.GetGridFromCurNode(_endNode);
                List<Node> neighbourHoodNodeList = GridManager.Instance.GetNeignbourhoodNode(grid);
                neighbourHoodNodeList.ForEach(node => DYLogger.Log("NeighBoorHoorNodeX:" + node.x + " NeighBoorHoorNodeY:" + node.y));
                _endNode = (neighbourHoodNodeList.Count > 0) ? neighbourHoodNodeList[0] : null;
            }
            else
            {
                _endNode = GridManager.Instance.grids[x,y].node;
            }
        }
        // Only the flag is set here; the search itself runs in the next Update.
        isFindingPath = true;
    }

    public void FindingPath(Vector3 startPos, Vector3 endPos, bool isAutoFinding)
    {
        // Each world position is mapped to the grid cell that contains it, and that cell's node is
        // used.
        Node beginNode = GridManager.Instance.GetGridFromCurPosition(startPos).node;
        Node endNode = GridManager.Instance.GetGridFromCurPosition(endPos).node;
        FindingPath(beginNode, endNode, isAutoFinding);
    }

    /// <summary>
    /// 寻路 open表 存放未查找的点  close表 存放已经查找的点
    /// </summary>
    void FindingPaths()
    {
        openedList.Add(_beginNode);
        while (openedList.Count > 0)
        {
            Node node = openedList[0];//默认查找第一个
            for (int i = 0, max = openedList.Count; i < max; i++)
            {
                // Picks the lowest F; among equal F, the lower H wins.
                if (openedList[i].FCost < node.FCost || (openedList[i].FCost == node.FCost && openedList[i].hCost < node.hCost))
                    node = openedList[i];
            }
            openedList.Remove(node);
            closedList.Add(node);

            if (node == _endNode)
            {
                GeneratePath(_beginNode, _endNode);
                return;
            }

            Grid tempGrid = GridManager.Instance.GetGridFromCurNode(node);
            List<Node> neighbourHoodNodeList = GridManager.Instance.GetNeignbourhoodNode(tempGrid);
            foreach (var item in neighbourHoodNodeList)
            {
                if (item.isBarrier || closedList.Contains(item)) continue;
                // This is the cost of reaching the neighbour through node. The neighbour takes
                // node as parent when this beats its stored gCost, or when it is not yet open; in
                // that case its stored gCost is overwritten whatever it held.
                int gCost = node.gCost + GetDistanceBetweenNodes(node, item);
                if (gCost < item.gCost || !openedList.Contains(item))
                {
                    item.gCost = gCost;
                    item.hCost = GetDistanceBetweenNodes(item, _endNode);
                    item.Parent = node;
                    if (!openedList.Contains(item)) openedList.Add(item);
                }
            }
        }
    }

    /// <summary>
    /// Returns the Manhattan distance scaled by 10, with no diagonal step: from (2,3) to (5,1) it
    /// gives 3*10 + 2*10 = 50. The same measure serves for step costs and for the heuristic.
    /// </summary>
    public int GetDistanceBetweenNodes(Node nodeA, Node nodeB)
    {
        return Mathf.Abs(nodeA.x - nodeB.x) * 10 + Mathf.Abs(nodeA.y - nodeB.y) * 10;
    }

    /// <summary>
    /// Lowers the flag and empties all search state, so the next FindingPath starts from empty
    /// lists and an empty Path.
    /// </summary>
    public void ResetPath()
    {
        isFindingPath = false;
        openedList.Clear();
        closedList.Clear();
        path.Clear();
        curIndex = 0;
    }

    /// <summary>
    ///Generate Path
    /// </summary>
    /// <param name="beginNode"></param>
    /// <param name="endNode"></param>
    public void GeneratePath(Node beginNode, Node endNode)
    {
        // Walks Parent links from the end back to the begin node, without adding the begin node,
        // then reverses. For A to B to C it adds C and B and ends as [B, C]. Entries are appended
        // to path, which is not cleared here.
        if (endNode != null)
        {
            Node node = endNode;
            while (node != beginNode)
            {
                path.Add(node);
                node = node.Parent;
            }
            path.Reverse();
        }
    }
}
