/*
 * Keeps a list of edges, each linking a source vertex number to a destination vertex number with
 * an integer value. The list is created in the constructor, so addedge can be called at any time
 * after construction.
 */
using System.Collections.Generic;
using UnityEngine;


public class WorldGraph : MonoBehaviour
{
    List<edge> edgeList;

    private class edge
    {
        private int sourceVertex;
        private int destinationVertex;
        private int edgeValue;

        public edge(int src, int dest, int val)
        {
            sourceVertex = src;
            destinationVertex = dest;
            edgeValue = val;
        }
    };

    public WorldGraph()
    {
        edgeList = new List<edge>();
    }

    /// <summary>
    /// Appends one edge per call, with no check for repeats. The third argument becomes the edge's
    /// stored value.
    /// </summary>
    public void addedge(int source, int dest, int direction)
    {
        edgeList.Add(new edge(source, dest, direction));
    }

    void Start()
    {

    }
    void Update()
    {
        
    }
}
