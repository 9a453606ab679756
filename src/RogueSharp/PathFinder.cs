/*
 * Builds a graph once from the map, with one node for each cell, and answers shortest-path queries
 * over it with Dijkstra's algorithm. The constructor joins every walkable cell to its walkable
 * neighbours with weight 1 in both directions. Because of that, later queries see the map only as
 * it was at construction. ShortestPath turns cells into node indices, searches from the source and
 * maps each edge's end back to a cell.
 */
using System.Collections.Generic;
using RogueSharp.Algorithms;

namespace RogueSharp
{
    /// <summary>
    /// Finds the shortest path between two walkable cells of a map
    /// </summary>
    public class PathFinder
    {
        private readonly EdgeWeightedDigraph _graph;
        private readonly IMap _map;

        public PathFinder( IMap map )
        {
            _map = map;
            // Every cell gets a node, walkable or not, so indices run from 0 to Width*Height-1.
            _graph = new EdgeWeightedDigraph( _map.Width * _map.Height );
            foreach ( Cell cell in _map.GetAllCells() )
            {
                if ( cell.IsWalkable )
                {
                    int sourceIndex = IndexFor( cell );
                    foreach ( Cell borderCell in _map.GetBorderCellsInRadius( cell.X, cell.Y, 1 ) )
                    {
                        if ( !borderCell.IsWalkable )
                        {
                            continue;
                        }
                        int destinationIndex = IndexFor( borderCell );
                        _graph.AddEdge( new DirectedEdge( sourceIndex, destinationIndex, 1.0 ) );
                        _graph.AddEdge( new DirectedEdge( destinationIndex, sourceIndex, 1.0 ) );
                    }
                }
            }
        }

        public IEnumerable<Cell> ShortestPath( Cell source, Cell destination )
        {
            var dsp = new DijkstraShortestPath( _graph, IndexFor( source ) );
            IEnumerable<DirectedEdge> path = dsp.PathTo( IndexFor( destination ) );
            if ( path == null )
            {
                // An unreachable destination yields one null element, not an empty sequence, so
                // callers must check the first item.
                yield return null;
                yield break;
            }
            foreach ( DirectedEdge edge in path )
            {
                // Only each edge's end cell is returned, so the path leaves out the source and
                // ends at the destination.
                yield return CellFor( edge.To );
            }
        }

        private int IndexFor( Cell cell )
        {
            // Row-major index, for example width 10 with cell (3,2) gives 2*10+3 = 23.
            return cell.Y * _map.Width + cell.X;
        }

        private Cell CellFor( int index )
        {
            // Reverses IndexFor: 23 % 10 = 3 and 23 / 10 = 2 give cell (3,2).
            int x = index % _map.Width;
            int y = index / _map.Width;
            return _map.GetCell( x, y );
        }
    }
}
