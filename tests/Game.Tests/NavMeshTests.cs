/*
 * Tests path search and request queueing on the navMesh component over a small hand-built graph.
 * Mesh builds five nodes: four are joined in a square with one cheap route and one costly route,
 * and the fifth stands alone.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityHost;
using Xunit;

public class NavMeshTests : EngineTest
{
    /// <summary>
    /// Each node starts with a distance of zero for every neighbour. Mesh then sets the real
    /// distances, one entry per neighbour in the same order as the neighbour list.
    /// </summary>
    static node Node(float x, float z, params int[] neighbors) => new node
    {
        position = new Vector3(x, 0, z),
        neighbors = neighbors,
        distanceToNeighbors = new float[neighbors.Length],
    };

    // 0 - 1 - 3 is short; 0 - 2 - 3 is long; 4 stands alone.
    static navMesh Mesh()
    {
        navMesh mesh = new GameObject("nav").AddComponent<navMesh>();
        mesh.nodes.Add(Node(0, 0, 1, 2));
        mesh.nodes.Add(Node(5, 0, 0, 3));
        mesh.nodes.Add(Node(0, 20, 0, 3));
        mesh.nodes.Add(Node(10, 0, 1, 2));
        mesh.nodes.Add(Node(100, 100));
        // Each array is matched to a neighbour list: node 0's neighbours (1, 2) are 5 and 20 away,
        // and node 3's neighbours (1, 2) are 5 and 22 away.
        float[] d = { 5, 20 }, d1 = { 5, 5 }, d2 = { 20, 22 }, d3 = { 5, 22 };
        mesh.nodes[0].distanceToNeighbors = d; mesh.nodes[1].distanceToNeighbors = d1;
        mesh.nodes[2].distanceToNeighbors = d2; mesh.nodes[3].distanceToNeighbors = d3;
        return mesh;
    }

    [Fact]
    public void FindsTheShortestPathThroughTheNodes()
    {
        // The start lies nearest node 0 and the end nearest node 3. Going via node 1 costs 5 + 5 =
        // 10 and via node 2 costs 20 + 22 = 42, so the path is node 1 then node 3, with the
        // start's node left out.
        List<Vector3> path = Mesh().findPath(new Vector3(0.2f, 0, 0.1f), new Vector3(9.5f, 0, 0));
        Assert.Equal(new[] { new Vector3(5, 0, 0), new Vector3(10, 0, 0) }, path);
    }

    [Fact]
    public void NoPathToAnUnconnectedNodeOrToTheStartItself()
    {
        navMesh mesh = Mesh();
        // Node 4 has no neighbours, so nothing reaches it. The second target lies nearest node 0,
        // the start's own node.
        Assert.Null(mesh.findPath(Vector3.zero, new Vector3(99, 0, 99)));
        Assert.Null(mesh.findPath(Vector3.zero, new Vector3(0.5f, 0, 0.5f)));
    }

    [Fact]
    public void QueueAdmitsOneWaitingRequestAFrame()
    {
        navMesh mesh = Mesh();
        Assert.Equal(1, mesh.newQueue());
        Assert.Equal(2, mesh.newQueue());
        Engine.Step();
        Assert.Equal(1, mesh.activeQueue);
        Assert.Equal(3, mesh.newQueue());
        Engine.Step(4);
        Assert.Equal(0, mesh.activeQueue);
        // The third request got number 3, yet the largest queue was 2, because one request had
        // already been let through before it came.
        Assert.Equal(2, mesh.maxQueueSize);
    }
}
