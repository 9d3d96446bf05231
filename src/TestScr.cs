/*
 * Builds an 11-node test graph in a DHNodeManager and searches from the node closest to (1,5,0) to
 * the node closest to (9,5,0). It then prints the route from the end back to the start.
 */
using UnityEngine;

public class TestScr : MonoBehaviour
{

	public	DHNodeManager nodeManager = new DHNodeManager();
	public 	DHNode[] nodeArray = new DHNode[11];


	// Use this for initialization
	void Start ()
	{
		//Create the nodes
		for(int cnt=0; cnt<11; cnt++)
		{
			// The pool holds 50 nodes, so all 11 calls receive a node.
			nodeArray[cnt] = nodeManager.CreateNode();
		}
		
		//Set the positions
		nodeArray[0].position = new Vector3(2.0f, 8.0f, 0.0f);
		nodeArray[1].position = new Vector3(5.0f, 9.0f, 0.0f);
		nodeArray[2].position = new Vector3(9.0f, 9.0f, 0.0f);
		nodeArray[3].position = new Vector3(9.0f, 5.0f, 0.0f);
		nodeArray[4].position = new Vector3(8.0f, 3.0f, 0.0f);
		nodeArray[5].position = new Vector3(7.0f, 4.0f, 0.0f);
		nodeArray[6].position = new Vector3(7.0f, 2.0f, 0.0f);
		nodeArray[7].position = new Vector3(3.0f, 2.0f, 0.0f);
		nodeArray[8].position = new Vector3(3.0f, 4.5f, 0.0f);
		nodeArray[9].position = new Vector3(1.0f, 5.0f, 0.0f);
		nodeArray[10].position = new Vector3(5.0f, 5.0f, 0.0f);
		
		
		//Set relations
		nodeArray[0].MakeRelation(nodeArray[1]);
		nodeArray[0].MakeRelation(nodeArray[9]);
		
		nodeArray[1].MakeRelation(nodeArray[10]);
		nodeArray[1].MakeRelation(nodeArray[2]);
		
		nodeArray[2].MakeRelation(nodeArray[3]);
		
		nodeArray[3].MakeRelation(nodeArray[4]);
		
		nodeArray[4].MakeRelation(nodeArray[5]);
		nodeArray[4].MakeRelation(nodeArray[6]);
		
		nodeArray[5].MakeRelation(nodeArray[10]);
		
		nodeArray[6].MakeRelation(nodeArray[7]);
		
		nodeArray[7].MakeRelation(nodeArray[9]);
		
		nodeArray[8].MakeRelation(nodeArray[9]);
		nodeArray[8].MakeRelation(nodeArray[10]);
		
		
		
		//set the start and end position
		Vector3 startPos = new Vector3(1,5,0.0f);
		// startPos equals node 9's position and endPos equals node 3's, so those two are the
		// nearest nodes picked below.
		Vector3 endPos = new Vector3(9,5,0.0f);
		
		//Find the closest node to start
		DHNode startNode = nodeManager.GetClosestNodeFromPosition(startPos);
		
		//Find the closest node to end
		DHNode endNode = nodeManager.GetClosestNodeFromPosition(endPos);
		
		
		
		//Find the route
		nodeManager.AStarSearch(startNode, endNode);
		
		
		// Traced with these positions and links, the search reaches node 3 by way of 9, 8, 10, 5
		// and 4. The loop therefore prints nodes 3, 4, 5, 10 and 8 with Count 0 to 4.
		DHNode nextNode = endNode;
		int count =0;
		
		while( nextNode.parent != null )
		{
			print ("Count=" + count + " Backward X=" + nextNode.position.x + " Y=" + nextNode.position.y);
			nextNode = nextNode.parent;
			count++;
		}
		// Prints the start node, whose parent is null, as Count 5 at X=1 Y=5.
		print ("Count=" + count + " Backward X=" + nextNode.position.x + " Y=" + nextNode.position.y);
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
} // End of class
