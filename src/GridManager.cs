/*
 * Maps world positions and nodes to cells of a rectangular grid whose origin and size come from
 * ExploreModel, and answers neighbour and barrier queries about those cells. InitGrids must run
 * first: it builds grids[row, line], gives each cell a Node and marks barrier cells, and every
 * other method reads that array. Rows count downward from the origin and lines count rightward, at
 * 100 units per cell, so lookups by position, by node and by neighbourhood all share the same row
 * and line indices.
 */
using UnityEngine;
using System.Collections.Generic;

public class GridManager : Singleton<GridManager>
{
    /// <summary>
    /// Indexed as [row, line] and stays null until InitGrids runs.
    /// </summary>
    public Grid[,] grids{ get; set; }
    private Vector3 originPos
    {
        get 
        {
            return Singleton<ExploreModel>.Instance.GridOriginPos;
        }
    }
    private int totalRows
    {
        get
        {
            return Singleton<ExploreModel>.Instance.TotalRows;
        }
    }
    private int totalLines
    {
        get
        {
            return Singleton<ExploreModel>.Instance.TotalLines;
        }
    }

    public const int gridPixelSize = 100;

    public Grid GetGridFromCurPosition(Vector3 curPos)
    {
        int x = Mathf.RoundToInt(curPos.x);
        int y = Mathf.RoundToInt(curPos.y);
        // Each axis is clamped to the grid's own span (lines right of the origin, rows below it),
        // so any out-of-range input lands on an edge cell.
        x = Mathf.Clamp(x, (int)originPos.x, (int)originPos.x + (totalLines - 1) * gridPixelSize);
        y = Mathf.Clamp(y, (int)originPos.y - (totalRows - 1) * gridPixelSize, (int)originPos.y);

        var tarVec = new Vector3(x, y, 0) - Singleton<ExploreModel>.Instance.GridOriginPos;
		int row = Mathf.Abs((int)tarVec.y / gridPixelSize);
        int line = Mathf.Abs((int)tarVec.x / gridPixelSize);
        return grids[row, line];
    }

    public Grid GetGridFromCurNode(Node node)
    {
        for (int row = 0; row < totalRows; row++)
        {
            for (int line = 0; line < totalLines; line++)
            {
                // Uses == on Node, so a match depends on how Node defines equality; if no cell
                // matches after the full scan, the method returns null.
                if (grids[row, line].node == node)
                {
                    return grids[row, line];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Results come in the order left, right, up, down. An index is accepted only when it is at
    /// least 0 and less than the count.
    /// </summary>
    public List<Grid> GetNeignbourhoodGrid(Grid curGrid)
    {
        List<Grid> list = new List<Grid>();
        // node.x is read as the row and node.y as the line. Diagonal cells are not included, so a
        // corner cell yields two grids and an edge cell yields three.
        int curRow = curGrid.node.x;
        int curLine = curGrid.node.y - 1;
        if (curLine >= 0 && curLine < totalLines)
        {
            list.Add(grids[curRow, curLine]);
        }
        curRow = curGrid.node.x;
        curLine = curGrid.node.y + 1;
        if (curLine >= 0 && curLine < totalLines)
        {
            list.Add(grids[curRow, curLine]);
        }
        curRow = curGrid.node.x - 1;
        curLine = curGrid.node.y;
        if (curRow >= 0 && curRow < totalRows)
        {
            list.Add(grids[curRow, curLine]);
        }
        curRow = curGrid.node.x + 1;
        curLine = curGrid.node.y;
        if (curRow >= 0 && curRow < totalRows)
        {
            list.Add(grids[curRow, curLine]);
        }
        return list;
    }

    public void InitGrids()
    {
        grids = new Grid[totalRows, totalLines];
        DYLogger.Log("grid.length:" + grids.Length);
        for (int row = 0; row < totalRows; row++)
        {
            for (int line = 0; line < totalLines; line++)
            {
                Grid grid = new Grid();
                // The origin's y is placed on the z axis and world y is fixed at 0, so node
                // positions lie on the XZ plane.
                Vector3 gridPos = new Vector3(originPos.x + line * gridPixelSize, 0, originPos.y - row * gridPixelSize);
                Node node = new Node(gridPos, row, line);
                // Barrier coordinates are matched with x as the row and y as the line, and the
                // scan stops at the first hit.
                for (int k = 0; k < Singleton<ExploreModel>.Instance.BarrierCoords.Count; k++)
                {
                    if (row == Singleton<ExploreModel>.Instance.BarrierCoords[k].x && line == Singleton<ExploreModel>.Instance.BarrierCoords[k].y)
                    {
                        node.SetBarrier(true);
                        break;
                    }
                }
                grids[row, line] = grid;
                grid.node = node;
            }
        }
    }

    public List<Node> GetNeignbourhoodNode(Grid curGrid)
    {
        List<Node> nodeList = new List<Node>();
        List<Grid> girdList = GetNeignbourhoodGrid(curGrid);
        girdList.ForEach((Grid grid) =>
            {
                // Keeps only passable neighbours, in the same left, right, up, down order.
                if (!grid.node.isBarrier)
                {
                    nodeList.Add(grid.node);
                }
            }
        );
        return nodeList;
    }

    public bool IsNeighBoorHoodBarrier(Grid curGrid)
    {
        // Returns true as soon as any neighbour of up to four is a barrier; a cell with no
        // neighbours gives false.
        List<Grid> gridList = GetNeignbourhoodGrid(curGrid);
        foreach (var item in gridList)
        {
            if (item.node.isBarrier)
            {
                return true;
            }
        }
        return false;
    }
}
