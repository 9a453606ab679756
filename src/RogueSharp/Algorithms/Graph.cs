/*
 * Represents an undirected graph over vertices numbered from zero, stored as one linked adjacency
 * list per vertex. AddEdge records each edge in both endpoints' lists. Adjacent exposes one
 * vertex's list for traversal, and ToString prints the counts followed by every list.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RogueSharp.Algorithms
{
  //graph representation - other representations possible - this uses an adjacency-list representation
  public class Graph
  {
    /// <summary>
    /// The array index is the vertex number, and every slot gets an empty list in the constructor.
    /// </summary>
    private readonly LinkedList<int>[] _adjacent;

    //vertices 0 thru V-1 specified initially
    public Graph(int vertices)
    {
      NumberOfVertices = vertices;
      NumberOfEdges = 0;
      _adjacent = new LinkedList<int>[vertices];
      for (int list = 0; list < vertices; list++)
      {
        _adjacent[list] = new LinkedList<int>();
      }
    }

    public int NumberOfVertices
    {
      get;
      private set;
    }

    public int NumberOfEdges
    {
      get;
      private set;
    }

    public void AddEdge(int vertexSource, int vertexDestination)
    {
      // Each edge is counted once but stored twice. Duplicates are not checked, and a self-loop
      // appears twice in its own list.
      NumberOfEdges++;
      _adjacent[vertexSource].AddLast(vertexDestination);
      _adjacent[vertexDestination].AddLast(vertexSource);
    }

    public IEnumerable<int> Adjacent(int vertex)
    {
      // The underlying list itself is returned, typed as an enumerable.
      return _adjacent[vertex];
    }

    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.AppendFormat("{0} vertices, {1} edges {2}", NumberOfVertices, NumberOfEdges, Environment.NewLine);
      for (int vertex = 0; vertex < NumberOfVertices; vertex++)
      {
        sb.AppendFormat("{0}: ", vertex);
        foreach (int adjacentVertex in _adjacent[vertex])
        {
          sb.AppendFormat("{0} ", adjacentVertex);
        }
        sb.AppendLine();
      }
      return sb.ToString();
    }
  }
}
