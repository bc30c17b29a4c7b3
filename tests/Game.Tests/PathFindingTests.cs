using System.Reflection;
using UnityEngine;
using Xunit;

public class PathFindingTests
{
	// The adventure map's grid: ExploreModel keeps its size in fields that nothing in the game sets
	// yet, so the test sets them as a map of 5 rows and 5 lines would; then the A* search runs in
	// AStarManager's update.
	[Fact]
	public void PathReachesTheLastRowAndLineOfAnOpenGrid()
	{
		StandInEngine.Reset();
		foreach (string field in new[] { "totalRow", "totalLines" })
			typeof(ExploreModel).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ExploreModel.Instance, 5);
		ExploreModel.Instance.BarrierCoords.Clear();
		GridManager.Instance.InitGrids();
		var astar = new GameObject("AStar").AddComponent<AStarManager>();

		astar.ResetPath();
		astar.FindingPath(GridManager.Instance.grids[0, 0].node, GridManager.Instance.grids[4, 4].node, false);
		StandInEngine.RunFrame();

		Assert.Equal(8, astar.Path.Count);
		Assert.Same(GridManager.Instance.grids[4, 4].node, astar.Path[7]);
	}
}
