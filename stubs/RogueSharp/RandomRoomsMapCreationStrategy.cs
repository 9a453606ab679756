/*
 * Stands in for RogueSharp's random rooms strategy: a map all of wall, then up to maxRooms rooms
 * of random size, inside the border and not overlapping, each joined to the one before by a
 * corridor, so that every floor cell reaches every other.
 */
using System.Collections.Generic;

namespace RogueSharp
{
    public class RandomRoomsMapCreationStrategy<T> : IMapCreationStrategy<T> where T : IMap
    {
        private readonly int _width;
        private readonly int _height;
        private readonly int _maxRooms;
        private readonly int _roomMaxSize;
        private readonly int _roomMinSize;
        private readonly System.Random _random = new System.Random();

        public RandomRoomsMapCreationStrategy( int width, int height, int maxRooms, int roomMaxSize, int roomMinSize )
        {
            _width = width;
            _height = height;
            _maxRooms = maxRooms;
            _roomMaxSize = roomMaxSize;
            _roomMinSize = roomMinSize;
        }

        public T CreateMap()
        {
            var map = new Map( _width, _height );
            var rooms = new List<int[]>();
            for ( int attempt = 0; attempt < _maxRooms; attempt++ )
            {
                int roomWidth = _random.Next( _roomMinSize, _roomMaxSize + 1 );
                int roomHeight = _random.Next( _roomMinSize, _roomMaxSize + 1 );
                if ( roomWidth > _width - 2 || roomHeight > _height - 2 )
                {
                    continue;
                }
                int left = _random.Next( 1, _width - roomWidth );
                int top = _random.Next( 1, _height - roomHeight );
                var room = new[] { left, top, roomWidth, roomHeight };
                if ( rooms.Exists( other => left < other[0] + other[2] && other[0] < left + roomWidth && top < other[1] + other[3] && other[1] < top + roomHeight ) )
                {
                    continue;
                }
                Carve( map, left, top, left + roomWidth - 1, top + roomHeight - 1 );
                if ( rooms.Count > 0 )
                {
                    int[] before = rooms[rooms.Count - 1];
                    int x = left + roomWidth / 2, y = top + roomHeight / 2;
                    int xBefore = before[0] + before[2] / 2, yBefore = before[1] + before[3] / 2;
                    // The corridor always runs horizontally along the earlier room's centre row,
                    // then vertically along the new room's centre column. RogueSharp picks between
                    // this order and the reverse at random.
                    Carve( map, System.Math.Min( x, xBefore ), yBefore, System.Math.Max( x, xBefore ), yBefore );
                    Carve( map, x, System.Math.Min( y, yBefore ), x, System.Math.Max( y, yBefore ) );
                }
                rooms.Add( room );
            }
            return (T)(IMap)map;
        }

        private static void Carve( Map map, int left, int top, int right, int bottom )
        {
            for ( int x = left; x <= right; x++ )
            {
                for ( int y = top; y <= bottom; y++ )
                {
                    map.SetCellWalkable( x, y, true );
                }
            }
        }
    }
}
