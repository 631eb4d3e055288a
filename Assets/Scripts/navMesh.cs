/*
 * Holds a waypoint graph and finds routes over it with A* search. Each node keeps a position,
 * neighbor indices and matching edge lengths. findPath snaps the start and end positions to their
 * nearest nodes, searches with fresh nodeChange bookkeeping and returns the node positions from
 * just after the start node up to the end node. findRandomPath and findRandomPathOfDistance pick a
 * target and call findPath, and drawPath draws a result as debug lines. A separate counter pair is
 * raised by newQueue and drained one per frame in LateUpdate.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class node {
	public Vector3 position;
	/// <summary>
	/// Indices into nodes; distanceToNeighbors[i] is the edge cost to neighbors[i], so both arrays
	/// must have the same length.
	/// </summary>
	public int[] neighbors;
	public float[] distanceToNeighbors;
}

[Serializable]
public class nodeChange {
	/// <summary>
	/// f = g + h is the search priority, where g is the path cost from the start node along parent
	/// links and h is the heuristic estimate to the end node.
	/// </summary>
	public float f;
	public float g;
	public float h;
	/// <summary>
	/// Set once a node has been expanded; closed nodes are never revisited.
	/// </summary>
	public bool closed;
	/// <summary>
	/// -1 means no predecessor; the start node keeps it, and that ends path reconstruction.
	/// </summary>
	public int parent = -1;
}

[Serializable]
public class navMesh : MonoBehaviour {
	public List<node> nodes;
	public List<nodeChange> nodeChanges;
	
	/// <summary>
	/// The peak queueSize seen by LateUpdate.
	/// </summary>
	public int maxQueueSize;
	public int queueSize;
	public int activeQueue;
	
	public navMesh () {
		nodes = new List<node>();
		nodeChanges = new List<nodeChange>();
	}
	/// <summary>
	/// Each frame moves one waiting entry into activeQueue; when none remain, both counters reset
	/// to 0.
	/// </summary>
	public virtual void LateUpdate()
	{
		if (queueSize > maxQueueSize)
		{
			maxQueueSize = queueSize;
		}
		if (queueSize>0) {
			activeQueue++;
			queueSize--;
		} else {
			activeQueue = 0;
			queueSize = 0;
		}
	}
	/// <summary>
	/// Registers one more waiting entry and returns waiting plus active; for example, with
	/// activeQueue 2 and queueSize 0 it returns 3.
	/// </summary>
	public virtual int newQueue()
	{
		queueSize++;
		return (queueSize+activeQueue);
	}
	/// <summary>
	/// A linear scan by straight-line distance; ties keep the lower index, and an empty list
	/// returns 0.
	/// </summary>
	public virtual int getClosestNode(Vector3 position)
	{
		float closestDist = Mathf.Infinity;
		float thisDist = new float();
		int closestNode = new int();
		for(int i=0; i<nodes.Count; i++)
		{
			thisDist = Vector3.Distance(position,nodes[i].position);
			if(thisDist<closestDist)
			{
				closestDist = thisDist;
				closestNode = i;
			}
		}
		return closestNode;
	}
	// Estimates the distance from startPos to endPos.  In this case, we're using manhattan distance.
	public virtual float heuristic(Vector3 startPos, Vector3 endPos)
	{
		float x = Mathf.Abs(startPos.x-endPos.x);
		float y = Mathf.Abs(startPos.y-endPos.y);
		float z = Mathf.Abs(startPos.z-endPos.z);
		return x+y+z;
	}
	// Finds a path between the node nearest to startPosition and the node nearest to endPosition.  Returns the
	// positions of the nodes along the path, or null if no path is found.
	
	public virtual List<Vector3> findPath(Vector3 startPosition, Vector3 endPosition)
	{
		// Fresh bookkeeping on every call, so searches do not affect each other and the
		// nodeChanges field is left untouched.
		List<nodeChange> changes = new List<nodeChange>();
		for (int i=0;i<nodes.Count;i++) {
			changes.Add(new nodeChange());
		}
		int startNode = getClosestNode(startPosition);
		int endNode = getClosestNode(endPosition);
		List<int> queue = new List<int>();
		int currentQueueNode = 0;
		int currentNode = new int();
		List<Vector3> returnPath = new List<Vector3>();
		float newGBonNeighbor;
		bool updateNeighbor;
		// The start node enters with f, g and h at 0 and parent -1.
		queue.Add(startNode);
		while(queue.Count>0)
		{
			currentQueueNode = 0;
			// The open set is a plain list scanned for the lowest f, and ties keep the earliest
			// entry.
			for(int i=0; i<queue.Count; i++)
			{
				if(changes[queue[i]].f<changes[queue[currentQueueNode]].f)
				{
					currentQueueNode = i;
				}
			}
			currentNode = queue[currentQueueNode];
			if(currentNode==endNode)
			{
				// Walks parent links back from the end node. The start node has parent -1 and is
				// not added, so a route start, a, end yields [a, end] after the reverse.
				while(changes[currentNode].parent!=-1)
				{
					returnPath.Add(nodes[currentNode].position);
					currentNode = changes[currentNode].parent;
				}
				if(returnPath.Count>0)
				{
					returnPath.Reverse();
					return returnPath;
				} else {
					// When start and end snap to the same node, no positions are collected and
					// null is returned.
					return null;
				}
			}
			queue.Remove(currentNode);
			changes[currentNode].closed = true;
			
			for(int i=0; i<nodes[currentNode].neighbors.Length; i++)
			{
				if(changes[nodes[currentNode].neighbors[i]].closed==true)
				{
					continue;
				}
				
				// The cost of reaching this neighbor through the current node.
				newGBonNeighbor = changes[currentNode].g+nodes[currentNode].distanceToNeighbors[i];
				updateNeighbor = false;
				
				// A newly seen neighbor gets its h once and joins the open set; one already queued
				// is updated only if this route is cheaper.
				if(!queue.Contains(nodes[currentNode].neighbors[i]))
				{
					updateNeighbor = true;
					changes[nodes[currentNode].neighbors[i]].h = heuristic(nodes[nodes[currentNode].neighbors[i]].position, nodes[endNode].position);
					queue.Add(nodes[currentNode].neighbors[i]);
				} else if(newGBonNeighbor<changes[nodes[currentNode].neighbors[i]].g) {
					updateNeighbor = true;
				}
				if(updateNeighbor==true)
				{
					changes[nodes[currentNode].neighbors[i]].parent = currentNode;
					changes[nodes[currentNode].neighbors[i]].g = newGBonNeighbor;
					changes[nodes[currentNode].neighbors[i]].f = newGBonNeighbor+changes[nodes[currentNode].neighbors[i]].h;
				}
			}
		}
		// The open set ran empty without reaching the end node, so the end is unreachable from the
		// start.
		return null;
		
	}
	
	public virtual List<Vector3> findRandomPath(Vector3 startPosition)
	{
		// The integer Random.Range excludes its upper bound, so any node index can be picked;
		// nodes must not be empty.
		return findPath(startPosition, nodes[UnityEngine.Random.Range(0, nodes.Count)].position);
	}
	
	public virtual List<Vector3> findRandomPathOfDistance(Vector3 startPosition, float minDistance, float maxDistance)
	{
		int xyz0 = new int();
		int xyz01 = new int();

		// The signs for x and z are drawn separately, each with even odds.
		if((UnityEngine.Random.value<0.5f))  
		{
			xyz0 = 1;
			
		} else {
			xyz0 = -1;
		}
		if((UnityEngine.Random.value<0.5f))  
		{
			xyz01 = 1;
			
		} else {
			xyz01 = -1;
		}
		// Each axis offset has a size between minDistance and maxDistance, and y is kept; for
		// example, min 5 and max 10 give a straight-line offset between about 7.07 and 14.14.
		// findPath then snaps this point to its nearest node.
		Vector3 pathEndPosition = startPosition+new Vector3(xyz0*UnityEngine.Random.Range(minDistance, maxDistance),0,xyz01*UnityEngine.Random.Range(minDistance, maxDistance));
		return findPath(startPosition, pathEndPosition);
	}

	// Draws a line between all Vector3 points of a path
	public virtual void drawPath(List<Vector3> path, Color color)
	{
		// Draws Count - 1 segments; empty or one-point paths draw nothing, and a null path throws.
		for(int i=0; i<path.Count-1; i++)
		{
			Vector3 line1 = path[i];
			Vector3 line2 = path[i+1];
			Debug.DrawLine(line1, line2, color);
		}
	}
}
