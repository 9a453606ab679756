/*
 * Stands in for RogueSharp's weighted directed graph and its Dijkstra search, with the members
 * that PathFinder calls.
 */
using System.Collections.Generic;

namespace RogueSharp.Algorithms
{
    public class DirectedEdge
    {
        public DirectedEdge( int from, int to, double weight )
        {
            From = from;
            To = to;
            Weight = weight;
        }

        public int From { get; private set; }
        public int To { get; private set; }
        public double Weight { get; private set; }
    }

    public class EdgeWeightedDigraph
    {
        private readonly List<DirectedEdge>[] _adjacent;

        public EdgeWeightedDigraph( int vertices )
        {
            _adjacent = new List<DirectedEdge>[vertices];
            for ( int vertex = 0; vertex < vertices; vertex++ )
            {
                _adjacent[vertex] = new List<DirectedEdge>();
            }
        }

        public void AddEdge( DirectedEdge edge )
        {
            _adjacent[edge.From].Add( edge );
        }

        internal int NumberOfVertices { get { return _adjacent.Length; } }

        internal IEnumerable<DirectedEdge> Adjacent( int vertex )
        {
            return _adjacent[vertex];
        }
    }

    public class DijkstraShortestPath
    {
        private readonly double[] _distanceTo;
        private readonly DirectedEdge[] _edgeTo;

        /// <summary>
        /// Edge weights are used as given. A negative weight is not checked here, whereas
        /// RogueSharp's constructor throws ArgumentOutOfRangeException.
        /// </summary>
        public DijkstraShortestPath( EdgeWeightedDigraph graph, int sourceVertex )
        {
            _distanceTo = new double[graph.NumberOfVertices];
            _edgeTo = new DirectedEdge[graph.NumberOfVertices];
            for ( int vertex = 0; vertex < _distanceTo.Length; vertex++ )
            {
                _distanceTo[vertex] = double.PositiveInfinity;
            }
            _distanceTo[sourceVertex] = 0;
            var queue = new PriorityQueue<int, double>();
            queue.Enqueue( sourceVertex, 0 );
            while ( queue.TryDequeue( out int vertex, out double distance ) )
            {
                if ( distance > _distanceTo[vertex] )
                {
                    continue;
                }
                foreach ( DirectedEdge edge in graph.Adjacent( vertex ) )
                {
                    if ( _distanceTo[edge.To] > distance + edge.Weight )
                    {
                        _distanceTo[edge.To] = distance + edge.Weight;
                        _edgeTo[edge.To] = edge;
                        queue.Enqueue( edge.To, _distanceTo[edge.To] );
                    }
                }
            }
        }

        // The edges from the source to the destination, in order; null where none leads there.
        public IEnumerable<DirectedEdge> PathTo( int destinationVertex )
        {
            if ( double.IsPositiveInfinity( _distanceTo[destinationVertex] ) )
            {
                return null;
            }
            var path = new Stack<DirectedEdge>();
            for ( DirectedEdge edge = _edgeTo[destinationVertex]; edge != null; edge = _edgeTo[edge.From] )
            {
                path.Push( edge );
            }
            return path;
        }
    }
}
