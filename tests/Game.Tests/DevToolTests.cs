using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DevToolTests : Frames
{
	[Fact]
	public void TestScrFindsTheWaypointRouteWhenTheFrameLoopStartsIt()
	{
		TestScr script = new GameObject("Waypoints").AddComponent<TestScr>();
		Player.RunFrame();

		// start (1,5) is nearest node 9, end (9,5) is node 3; the route walks parents back from the end
		DHNode end = script.nodeArray[3];
		List<DHNode> route = new List<DHNode>();
		for (DHNode n = end; null != n; n = n.parent)
			route.Add(n);
		Assert.Same(script.nodeArray[9], route[route.Count - 1]);
		Assert.Equal(route.Count, script.nodeManager.RouteCount(end));
		for (int i = 0; i + 1 < route.Count; i++)
			Assert.Contains(route[i + 1], Adjacent(route[i]));
		Assert.Equal("Count=" + (route.Count - 1) + " Backward X=1 Y=5", Debug.lines[Debug.lines.Count - 1]);
	}

	[Fact]
	public void AStarSearchFailsWhenTheEndIsNotConnected()
	{
		DHNodeManager manager = new DHNodeManager();
		DHNode a = manager.CreateNode(), b = manager.CreateNode(), island = manager.CreateNode();
		a.position = new Vector3(0, 0, 0);
		b.position = new Vector3(1, 0, 0);
		island.position = new Vector3(5, 5, 0);
		a.MakeRelation(b);

		Assert.False(manager.AStarSearch(a, island));
		Assert.True(manager.AStarSearch(a, b));
		Assert.Same(a, b.parent);
	}

	static List<DHNode> Adjacent(DHNode node)
	{
		List<DHNode> list = new List<DHNode>();
		for (int i = 0; i < node.GetAdjNodeCount(); i++)
			list.Add(node.GetAdjNodeByIndex(i));
		return list;
	}
}
