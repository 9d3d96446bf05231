/*
 * Owns a pool of 50 preallocated nodes and hands them out and back by flag. It also runs a
 * cost-ordered search over the nodes' links. Callers create nodes, set positions and links, pick
 * start and end with a closest-node query, and run AStarSearch. They then read the route by
 * following parent from the end node. The two DHCustomStack fields are the open and closed sets,
 * and both are emptied at the start of each search.
 */
using System;
using UnityEngine;

public class DHNodeManager 
{
	private const int MAX_NODES = 50;
	private bool[] givenNodeBoolean = new bool[MAX_NODES];
	private DHNode[] nodeList = new DHNode[MAX_NODES];
	private DHCustomStack openedList = new DHCustomStack();
	private DHCustomStack closedList = new DHCustomStack();


	public DHNodeManager()
	{
		for(int cnt =0; cnt<MAX_NODES; cnt++)
		{
			nodeList[cnt] = new DHNode();
			givenNodeBoolean[cnt] = false;
		}
	}
	
	/// <summary>
	/// Returns the first free pooled node, or null once all 50 are handed out. The node object is
	/// reused as is, so its position and links from an earlier use remain.
	/// </summary>
	public DHNode CreateNode()
	{
		for(int cnt=0; cnt<MAX_NODES; cnt++)
		{
			if( givenNodeBoolean[cnt] == false )
			{
				givenNodeBoolean[cnt] = true;
				return nodeList[cnt];
			}
		}
		
		return null;
	}

	/// <summary>
	/// Only clears the flag. The node keeps its links, so neighbours still reach it during a
	/// search.
	/// </summary>
	public void DestroyNode(DHNode node)
	{
		for(int cnt=0; cnt<MAX_NODES; cnt++)
		{
			if( nodeList[cnt] == node )
			{
				givenNodeBoolean[cnt] = false;
				return;
			}
		}
	}
	
	public void ClearAllNodes()
	{
		for(int cnt =0; cnt<MAX_NODES; cnt++)
		{
			givenNodeBoolean[cnt] = false;
		}
	}

	public DHNode GetNodeByIndex(int Index)
	{
		return nodeList[Index];
	}
	
	public DHNode GetClosestNodeFromPosition(Vector3 Position)
	{
		DHNode returnNode = null;
		// 10000 serves as the no-match mark: a node wins only if it is closer than that, and when
		// none is, the method returns null.
		float lastDistance = 10000;
		
		for(int cnt =0; cnt<MAX_NODES; cnt++)
		{
			if( givenNodeBoolean[cnt] == false )
				continue;
			
			float distance = Vector3.Distance(Position, nodeList[cnt].position);
			if( distance < lastDistance )
			{
				lastDistance = distance;
				returnNode = nodeList[cnt];
			}
		}
		
		if( lastDistance == 10000 )
		{
			return null;
		}
		else
		{
			return returnNode;
		}
	}
	
	public DHNode GetClosestNodeFromPositionConsideringCollider(Vector3 Position, Collider[] ColliderList)
	{
		DHNode returnNode = null;
		float lastDistance = 10000;
		
		for(int cnt =0; cnt<MAX_NODES; cnt++)
		{
			if( givenNodeBoolean[cnt] == false )
				continue;
			
			// Skip any node whose straight segment to Position hits one of the given colliders.
			bool foundCollider = CheckIfThereIsColliderBetween(nodeList[cnt].position, Position, ColliderList);
			
			
			if( foundCollider )
				continue;
			
			
			float distance = Vector3.Distance(Position, nodeList[cnt].position);
			if( distance < lastDistance )
			{
				lastDistance = distance;
				returnNode = nodeList[cnt];
			}
		}
		
		if( lastDistance == 10000 )
		{
			return null;
		}
		else
		{
			return returnNode;
		}
	}
	
	
	private 	bool CheckIfThereIsColliderBetween(Vector3 nodePos, Vector3 position, Collider[] colliderList)			
	{
		for(int cnt =0; cnt<colliderList.Length; cnt++)
		{
			Collider coll = colliderList[cnt];
			Vector3 direction = position - nodePos;
			direction.Normalize();
			Ray ray = new Ray(nodePos, direction);
			RaycastHit hitRay = new RaycastHit();
			
			// Collider.Raycast tests only this one collider, limited to the segment length between
			// the two points.
			bool foundCollider = coll.Raycast(ray, out hitRay, Vector3.Distance(nodePos, position));
			
			
			if( foundCollider )
				return true;
		}
		
		return false;
	}

	public 	bool AStarSearch(DHNode StartNode, DHNode EndNode)
	{
		//Clear the stacks
		
		openedList.EmptyTheStack();
		closedList.EmptyTheStack();

		// Parents of all 50 pool nodes are cleared, in use or not. This way the parent chain left
		// by this search ends at StartNode.
		for(int cnt =0; cnt<MAX_NODES; cnt++)
		{
			nodeList[cnt].parent = null;
		}
		
		
		
		StartNode.CalculateTotalCost(ref StartNode.position, ref EndNode.position);
		openedList.Push(StartNode);
		
		
		while( openedList.GetStackedCount() > 0 )
		{
			DHNode node = openedList.Pop();
			
			// Success is reported when the end node comes off the heap, not when it is first
			// pushed.
			if( node == EndNode )
				return true;
			
			for(int cnt =0; cnt<node.GetAdjNodeCount(); cnt++)
			{
				DHNode adjNode = node.GetAdjNodeByIndex(cnt);
				
				// A node already in the open or closed set is skipped. Its parent is therefore
				// fixed the first time it is discovered and is never replaced later in the same
				// search.
				if( openedList.CheckNodeIsInStack(adjNode) )
					continue;
				
				if( closedList.CheckNodeIsInStack(adjNode) )
					continue;
				
				adjNode.SetParent(node);
				adjNode.CalculateTotalCost(ref StartNode.position, ref EndNode.position);
				openedList.Push(adjNode);
			}
			
			closedList.Push(node);
		}
		
		// The open set ran out without popping EndNode, so no linked route exists.
		return false;
	}

	/// <summary>
	/// Counts the nodes from EndNode back to the node with no parent, both included. For End → A →
	/// Start it returns 3.
	/// </summary>
	public int RouteCount(DHNode EndNode)
	{
		int cnt=0;
		
		while( EndNode.parent != null )
		{
			cnt++;
			EndNode = EndNode.parent;
		}
		
		cnt++;
		
		return cnt;
	}

}
