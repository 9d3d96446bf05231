/*
 * Min-heap of DHNode ordered by totalCost, held in a fixed array of 100 slots. Slot 0 is unused,
 * so the node at index i has its children at 2i and 2i+1. Push sifts a node up and Pop sifts one
 * down. Remove deletes a node by identity, then re-sorts the rest so heap order holds again.
 */
using System;
using UnityEngine;

struct DHNodeStack
{
			public DHNode node;
}

public class DHCustomStack
{
	private const int MAX_STACK_SIZE = 100;
	private int stackCount = 0;

	private DHNodeStack[] stackList = new DHNodeStack[MAX_STACK_SIZE];

	public DHCustomStack()
	{
	}

	public void Push(DHNode Node)
	{
		int Index = 0;
		// Pre-increment puts the first node at index 1. Example: push costs 5 then 3. The 3 starts
		// at index 2 and beats its parent 5, so the 5 moves down to 2 and the 3 is written at 1.
		Index = ++stackCount;
		
		while( Index != 1 && Node.totalCost < stackList[Index/2].node.totalCost )
		{
			stackList[Index] = stackList[Index/2];
			Index/=2;
		}
		stackList[Index].node = Node;
	}
	
	public DHNode Pop()
	{
		int parentIndex = 1;
		int childIndex = 2;
		
		DHNodeStack returnItem = stackList[1];
		
		// The last element is lifted out and its slot dropped from the count; it is written back
		// wherever the sift-down stops.
		DHNodeStack lastItem = stackList[stackCount--];
		
		while(childIndex <= stackCount)
		{
			// Follow the cheaper of the two children, so the smaller cost rises into the parent
			// slot.
			if( stackList[childIndex].node.totalCost > stackList[childIndex+1].node.totalCost )
				childIndex++;
			
			if( lastItem.node.totalCost <= stackList[childIndex].node.totalCost )
				break;
			
			stackList[parentIndex] = stackList[childIndex];
			parentIndex = childIndex;
			childIndex*=2;
		}
		
		stackList[parentIndex] = lastItem;
		
		return returnItem.node;
	}
	
	public void EmptyTheStack()
	{
		stackCount = 0;
	}
	
	public void Remove(DHNode Node)
	{
		int removeIndex = -1;
		
		for(int cnt=1; cnt<=stackCount; cnt++)
		{
			if( stackList[cnt].node == Node )
			{
				removeIndex = cnt;
				break;
			}
		}
		
		if( removeIndex < 0 )
			return;
		stackList[removeIndex] = stackList[stackCount--];
		// An array sorted ascending over 1..stackCount is a valid heap, because every parent index
		// is below its children's indices.
		QuickSort(1,stackCount);
	}
	
	
	/// <summary>
	/// Partitions around the first element's cost, places that element between the two sides, then
	/// recurses on each side.
	/// </summary>
	private void QuickSort(int ILows, int IHighs)
	{
		if( ILows >= IHighs )
			return;
		
		int LowIndex = ILows;
		int HighIndex = IHighs+1;
		DHNodeStack TheItem = stackList[ILows];
		
		while(true)
		{
			while( LowIndex < IHighs && stackList[++LowIndex].node.totalCost < TheItem.node.totalCost );
			while( stackList[--HighIndex].node.totalCost > TheItem.node.totalCost );
			
			if( LowIndex < HighIndex )
			{
				DHNodeStack TempSwitchItem = stackList[LowIndex];
				stackList[LowIndex] = stackList[HighIndex];
				stackList[HighIndex] = TempSwitchItem;
			}
			else
				break;
		}
		stackList[ILows] = stackList[HighIndex];
		stackList[HighIndex] = TheItem;
		
		QuickSort(ILows, HighIndex-1);
		QuickSort(HighIndex+1, IHighs);
	}
	
	public bool CheckNodeIsInStack(DHNode Node)
	{
		for(int cnt=1; cnt<=stackCount; cnt++)
		{
			if( stackList[cnt].node == Node )
				return true;
		}
		return false;
	}

	public int GetStackedCount()
	{
		return stackCount;
	}
}
