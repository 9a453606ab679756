/*
 * Stands in for the parts of the RogueSharp library that this copy lacks: the map, its cells and
 * the points of the goal map, written from their callers.
 */
using System.Collections.Generic;

namespace RogueSharp
{
    public interface IMap
    {
        int Width { get; }
        int Height { get; }
        Cell GetCell( int x, int y );
        IEnumerable<Cell> GetAllCells();
        IEnumerable<Cell> GetBorderCellsInRadius( int xCenter, int yCenter, int distance );
    }

    public class Cell
    {
        public Cell( int x, int y, bool isWalkable )
        {
            X = x;
            Y = y;
            IsWalkable = isWalkable;
        }

        public int X { get; private set; }
        public int Y { get; private set; }
        public bool IsWalkable { get; private set; }

        // A floor is "." and a wall "#", the two strings that the game builds from.
        public override string ToString()
        {
            return IsWalkable ? "." : "#";
        }
    }

    public struct Point
    {
        public int X { get; set; }
        public int Y { get; set; }
    }

    public class Map : IMap
    {
        private readonly bool[,] _walkable;

        public Map( int width, int height )
        {
            _walkable = new bool[width, height];
        }

        public int Width { get { return _walkable.GetLength( 0 ); } }
        public int Height { get { return _walkable.GetLength( 1 ); } }

        public static T Create<T>( IMapCreationStrategy<T> mapCreationStrategy ) where T : IMap
        {
            return mapCreationStrategy.CreateMap();
        }

        public void SetCellWalkable( int x, int y, bool isWalkable )
        {
            _walkable[x, y] = isWalkable;
        }

        public Cell GetCell( int x, int y )
        {
            return new Cell( x, y, _walkable[x, y] );
        }

        public IEnumerable<Cell> GetAllCells()
        {
            for ( int y = 0; y < Height; y++ )
            {
                for ( int x = 0; x < Width; x++ )
                {
                    yield return GetCell( x, y );
                }
            }
        }

        // The cells at exactly this distance, on the edge of the square around the centre, that lie on the map.
        public IEnumerable<Cell> GetBorderCellsInRadius( int xCenter, int yCenter, int distance )
        {
            for ( int y = yCenter - distance; y <= yCenter + distance; y++ )
            {
                for ( int x = xCenter - distance; x <= xCenter + distance; x++ )
                {
                    bool onBorder = System.Math.Abs( x - xCenter ) == distance || System.Math.Abs( y - yCenter ) == distance;
                    if ( onBorder && x >= 0 && y >= 0 && x < Width && y < Height )
                    {
                        yield return GetCell( x, y );
                    }
                }
            }
        }
    }
}
