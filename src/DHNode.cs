/*
 * Graph vertex for path search. It holds a position, a parent link set during a search, and path
 * costs. It keeps up to ten neighbours packed at the front of a fixed array with a live count.
 * MakeRelation and BreakRelation update the link on both nodes together.
 */
using System;
using UnityEngine;

public class DHNode 
{
	public Vector3 position;
	public DHNode parent;
	private const int MAX_ADJACENTNODE = 10;
	private int adjNodesCount = 0;
	
	public float costFromStart = 0;
	public float costToEnd = 0;
	public float totalCost = 0;

	private DHNode[] adjacentNodes = new DHNode[MAX_ADJACENTNODE];



	public DHNode()
	{
		
	}
	
	public void SetParent(DHNode Node)
	{
		parent = Node;
	}
	
	public void MakeRelation(DHNode Node)
	{
		Node.AddAdjacentNode(this);
		this.AddAdjacentNode(Node);
	}
	
	public void BreakRelation(DHNode Node)
	{
		Node.RemoveAdjacentNode(this);
		this.RemoveAdjacentNode(Node);
	}
	
	/// <summary>
	/// Cost is the straight-line distance from the start plus the straight-line distance to the
	/// end, not the length of the path walked. Example: position (3,4,0), start at the origin and
	/// end at (6,8,0) give 5 + 5 = 10.
	/// </summary>
	public void CalculateTotalCost(ref Vector3 StartPos, ref Vector3 EndPos)
	{
		costFromStart = Vector3.Distance(StartPos, position);
		costToEnd = Vector3.Distance(EndPos,position);
		
		totalCost = costFromStart + costToEnd;
	}
	
	public void AddAdjacentNode(DHNode Node)
	{
		//Check if the node is already in the list
		
		for(int cnt=0; cnt<adjNodesCount; cnt++)
		{
			// A neighbour already present is not added again, so repeating MakeRelation leaves one
			// entry per neighbour.
			if( adjacentNodes[cnt] == Node )
				return;
		}
		
		adjacentNodes[adjNodesCount] = Node;
		adjNodesCount++;
	}
	
	public void RemoveAdjacentNode(DHNode Node)
	{
		
		for(int cnt=0; cnt<MAX_ADJACENTNODE; cnt++)
		{
			if( Node == adjacentNodes[cnt] )
			{
				adjacentNodes[cnt] = null;
				
				// Shift the later entries down one place so the live neighbours stay contiguous
				// from index 0.
				for(int i=cnt; i<MAX_ADJACENTNODE-1; i++)
					adjacentNodes[i] = adjacentNodes[i+1];
				
				adjNodesCount--;
				return;
			}
		}
	}


	public DHNode GetAdjNodeByIndex(int Index)
	{
		// Any index at or past the live count returns null.
		if( Index >= adjNodesCount )
		    return null;


		return adjacentNodes[Index];
	}
	
	public int GetAdjNodeCount()
	{
		return adjNodesCount;
	}

}
