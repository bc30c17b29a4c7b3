using System.Reflection;
using UnityEngine;
using Xunit;

public class PathFindingTests
{
	// The adventure map's grid: ExploreModel keeps its size in fields that nothing in the game sets
	// yet, so the test sets them as a map of 5 rows and 5 lines would; then the A* search runs in
	// AStarManager's update.
	public PathFindingTests()
	{
		StandInEngine.Reset();
		foreach (string field in new[] { "totalRow", "totalLines" })
			typeof(ExploreModel).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ExploreModel.Instance, 5);
		ExploreModel.Instance.BarrierCoords.Clear();
		ExploreModel.Instance.GridOriginPos = Vector3.zero;
		GridManager.Instance.InitGrids();
	}

	[Fact]
	public void PathReachesTheLastRowAndLineOfAnOpenGrid()
	{
		var astar = new GameObject("AStar").AddComponent<AStarManager>();

		astar.ResetPath();
		astar.FindingPath(GridManager.Instance.grids[0, 0].node, GridManager.Instance.grids[4, 4].node, false);
		StandInEngine.RunFrame();

		Assert.Equal(8, astar.Path.Count);
		Assert.Same(GridManager.Instance.grids[4, 4].node, astar.Path[7]);
	}

	// A position lies in the cell of its offset from the origin (lines to the right, rows below,
	// 100 a cell); one far past the grid's corner lies in the corner cell.
	[Fact]
	public void APositionFindsItsCellAndOnePastTheEdgeTheEdgeCell()
	{
		Assert.Same(GridManager.Instance.grids[1, 2], GridManager.Instance.GetGridFromCurPosition(new Vector3(250, -120, 0)));
		Assert.Same(GridManager.Instance.grids[4, 4], GridManager.Instance.GetGridFromCurPosition(new Vector3(5000, -5000, 0)));
	}
}
