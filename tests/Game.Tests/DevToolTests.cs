/*
 * Runs the dev tools and the pathfinding classes inside the test player, which the Frames base
 * resets for each test. Each test builds its objects and drives frames with Player.RunFrame or
 * RunUntil, or presses GUI buttons. It then checks what the tools leave behind: node parents, the
 * open list's pop order, renderer and particle state, label text, alert views and lines logged
 * through Debug. The helpers at the end read a label under an alert and collect a node's
 * neighbours.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DevToolTests : Frames
{
	[Fact]
	public void TestScrFindsTheWaypointRouteWhenTheFrameLoopStartsIt()
	{
		// TestScr runs its search once the frame loop starts it, so one frame is enough before the
		// nodes are read.
		TestScr script = new GameObject("Waypoints").AddComponent<TestScr>();
		Player.RunFrame();

		// start (1,5) is nearest node 9, end (9,5) is node 3; the route walks parents back from the end
		DHNode end = script.nodeArray[3];
		List<DHNode> route = new List<DHNode>();
		// Following parents from the end gives the route end-first, so its last element must be
		// the start node.
		for (DHNode n = end; null != n; n = n.parent)
			route.Add(n);
		Assert.Same(script.nodeArray[9], route[route.Count - 1]);
		Assert.Equal(route.Count, script.nodeManager.RouteCount(end));
		// Each consecutive pair must be neighbours, so the parent chain is a walkable path and not
		// just any chain of links.
		for (int i = 0; i + 1 < route.Count; i++)
			Assert.Contains(route[i + 1], Adjacent(route[i]));
		// The logged count is the number of steps, one less than the nodes: a route of 5 nodes
		// logs Count=4.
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

		// The island has no relation to a or b, so no route reaches it.
		Assert.False(manager.AStarSearch(a, island));
		Assert.True(manager.AStarSearch(a, b));
		// A successful search leaves the parent link on the end node pointing back to the start.
		Assert.Same(a, b.parent);
	}

	[Fact]
	public void TheOpenListRemovesAnyNodeAndPopsTheRestByCost()
	{
		float[] costs = { 5, 3, 8, 1, 9, 2, 7, 4, 6 };
		// The list is rebuilt for each index and that node removed, so a removal is tried at every
		// position in the list. Removing index 0 (cost 5) must leave pops of 1, 2, 3, 4, 6, 7, 8,
		// 9.
		for (int removed = 0; removed < costs.Length; ++removed)
		{
			DHCustomStack stack = new DHCustomStack();
			DHNode[] nodes = new DHNode[costs.Length];
			for (int i = 0; i < costs.Length; ++i)
			{
				nodes[i] = new DHNode { totalCost = costs[i] };
				stack.Push(nodes[i]);
			}
			stack.Remove(nodes[removed]);
			stack.Remove(new DHNode());	// not in it: nothing changes

			List<float> popped = new List<float>();
			while (stack.GetStackedCount() > 0)
				popped.Add(stack.Pop().totalCost);
			List<float> expected = new List<float>(costs);
			expected.Remove(costs[removed]);
			expected.Sort();
			Assert.Equal(expected, popped);
		}
	}

	[Fact]
	public void OnlyAWallBetweenTheNodeAndThePositionHidesTheNode()
	{
		DHNodeManager manager = new DHNodeManager();
		DHNode near = manager.CreateNode(), far = manager.CreateNode();
		near.position = new Vector3(2, 0, 0);
		far.position = new Vector3(0, 0, 5);
		BoxCollider wall = new GameObject("Wall").AddComponent<BoxCollider>();
		Collider[] walls = { wall };

		// behind the position, seen from the near node
		wall.transform.position = new Vector3(-2, 0, 0);
		// At (-2,0,0) the wall is not on the line from the origin to the near node at (2,0,0), so
		// the near node wins at distance 2. At (1,0,0) it sits on that line, and the far node at
		// distance 5 is returned.
		Assert.Same(near, manager.GetClosestNodeFromPositionConsideringCollider(Vector3.zero, walls));
		wall.transform.position = new Vector3(1, 0, 0);
		Assert.Same(far, manager.GetClosestNodeFromPositionConsideringCollider(Vector3.zero, walls));
	}

	[Fact]
	public void ClockShaderSweepsCritValFromZeroToOneEachSecond()
	{
		GameObject clock = new GameObject("Clock", typeof(MeshRenderer), typeof(ClockShader));
		Material material = clock.renderer.material;
		Player.RunFrame();
		Player.RunFrame();

		// After two frames the value equals one frame's time, so it grows by the frame time each
		// frame.
		Assert.Equal(Player.frameTime, material.GetFloat("_CritVal"), 5);
		Assert.True(Player.RunUntil(() => 0f == material.GetFloat("_CritVal"), 40));
		// It wraps back to zero after one second, which the player's frame time puts at frame 31
		// or 32.
		Assert.InRange(Player.frameCount, 31, 32);
	}

	[Fact]
	public void CameraOverlayPrintsTheMainCameraPositionWhenItMoves()
	{
		GameObject camera = new GameObject("Camera", typeof(Camera)) { tag = "MainCamera" };
		camera.transform.localPosition = new Vector3(3, 4, 0);
		NGUILabel label = new GameObject("Overlay").AddComponent<NGUILabel>();
		label.gameObject.AddComponent<DrawMainCameraLocalPosition>();
		Player.RunFrame();
		Player.RunFrame();
		// Distance is the length of the local position: (3,4,0) gives 5 and (0,0,-2) gives 2.
		Assert.Equal("Camera : X = 3 Y = 4 Z = 0\nDistance = 5", label.text);

		camera.transform.localPosition = new Vector3(0, 0, -2);
		Player.RunFrame();
		Assert.Equal("Camera : X = 0 Y = 0 Z = -2\nDistance = 2", label.text);
	}

	[Fact]
	public void GetTypeShowTwoShowsTheInvitationAlertWhoseButtonCloses()
	{
		Player.Start("Scene_Intro");
		Player.RunFrame();
		new GameObject("AlertTest").AddComponent<GetType>();
		GUI.Press("ShowTwo");
		Player.RunFrame();

		DHUIAlertView alert = DHUIAlertView.GetAlertView();
		Assert.True(alert.gameObject.activeSelf);
		Assert.Equal("Invitation", Text(alert, "Title"));
		Assert.Equal("친구를 초대하시겠습니까?", Text(alert, "MainText"));
		Assert.Equal("확인", Text(alert, "ButtonPack/Button1/Label"));
		Assert.Equal("취소", Text(alert, "ButtonPack/Button2/Label"));
		Assert.True(alert.transform.FindChild("ButtonPack/Button2").gameObject.activeInHierarchy);

		// Button1 hides the alert, so activeSelf turns false at once, with no frame run.
		alert.transform.FindChild("ButtonPack/Button1").SendMessage("OnClick");
		Assert.False(alert.gameObject.activeSelf);
	}

	[Fact]
	public void OneTwoShowSendsLeftAndRightToItsObject()
	{
		GameObject go = new GameObject("OneTwo");
		go.AddComponent<OneTwoShow>();
		TriggerReceiver receiver = go.AddComponent<TriggerReceiver>();
		GUI.Press("Left");
		GUI.Press("Right");
		Player.RunFrame();

		// OneTwoShow sends OnCustomTriggerWithValue to its own object, and the receiver keeps the
		// values in the order of the presses.
		Assert.Equal(new[] { "Left", "Right" }, receiver.values);
	}

	[Fact]
	public void PollowMeLogsItsQueueInOrder()
	{
		new GameObject("PollowMe").AddComponent<PollowMe>();
		Player.RunFrame();

		Assert.Equal(new[] { "Value=3", "Value=4", "Value=5" }, Debug.lines);
	}

	[Fact]
	public void ShowOnlyVisibleEnablesEachRendererByItsVisibilityEverySecond()
	{
		Renderer seen = new GameObject("Seen").AddComponent<MeshRenderer>();
		Renderer unseen = new GameObject("Unseen").AddComponent<MeshRenderer>();
		unseen.isVisible = false;
		new GameObject("Culling").AddComponent<ShowOnlyVisible>();

		// The renderers are checked once a second, so unseen is disabled only after Time.time has
		// reached 1. Making it visible again enables it at a later check.
		Assert.True(Player.RunUntil(() => false == unseen.enabled, 40));
		Assert.True(Time.time >= 1f);
		Assert.True(seen.enabled);
		unseen.isVisible = true;
		Assert.True(Player.RunUntil(() => unseen.enabled, 40));
	}

	[Fact]
	public void TestForParticleButtonsDriveTheParticleSystem()
	{
		ParticleSystem particle = new GameObject("Particle").AddComponent<ParticleSystem>();
		particle.gameObject.AddComponent<TestForParticle>();
		GUI.Press("Play");
		GUI.Press("Emission_False");
		GUI.Press("EmitRate = 0");
		Player.RunFrame();
		Assert.True(particle.isPlaying);
		Assert.False(particle.enableEmission);
		Assert.Equal(0f, particle.emissionRate);

		GUI.Press("Stop");
		Player.RunFrame();
		Assert.False(particle.isPlaying);
	}

	/// <summary>
	/// Collects the string of each OnCustomTriggerWithValue message sent to its object.
	/// </summary>
	public class TriggerReceiver : MonoBehaviour
	{
		public List<string> values = new List<string>();

		void OnCustomTriggerWithValue(string Value)
		{
			values.Add(Value);
		}
	}

	static string Text(DHUIAlertView alert, string path)
	{
		return alert.transform.FindChild(path).GetComponent<NGUILabel>().text;
	}

	/// <summary>
	/// Lists a node's neighbours through the index accessors, so Assert.Contains can test
	/// adjacency.
	/// </summary>
	static List<DHNode> Adjacent(DHNode node)
	{
		List<DHNode> list = new List<DHNode>();
		for (int i = 0; i < node.GetAdjNodeCount(); i++)
			list.Add(node.GetAdjNodeByIndex(i));
		return list;
	}
}
