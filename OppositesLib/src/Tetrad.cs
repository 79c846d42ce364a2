#region

using Microsoft.Xna.Framework;

#endregion

namespace OppositesLib
{
    /// <summary>
    /// A falling shape: four blocks in field coordinates, offset from Position. The offsets are
    /// turned with the drop direction, so a Down dropper's shape starts at its top-left corner and
    /// an Up dropper's at its bottom-right corner, both covering the same four columns.
    /// </summary>
    public class Tetrad
    {
        /// <summary>
        /// Per shape: the size of the box it turns in, then four x, y pairs at CW0 for a Down
        /// dropper (y grows in the drop direction).
        /// </summary>
        private static readonly int[][] Shapes =
        {
            new[] {4, 0, 1, 1, 1, 2, 1, 3, 1},
            new[] {3, 0, 0, 0, 1, 1, 1, 2, 1},
            new[] {3, 2, 0, 0, 1, 1, 1, 2, 1},
            new[] {2, 0, 0, 1, 0, 0, 1, 1, 1},
            new[] {3, 1, 0, 2, 0, 0, 1, 1, 1},
            new[] {3, 1, 0, 0, 1, 1, 1, 2, 1},
            new[] {3, 0, 0, 1, 0, 1, 1, 2, 1}
        };

        public Point[] Blocks { get; private set; }
        public Point Position { get; private set; }
        public EShapeType Type { get; private set; }
        public EShapeOrientation Orientation { get; private set; }
        public bool BrickCheck { get; private set; }
        public EDirection DropDirection { get; private set; }

        public static Tetrad CreateShape(EShapeOrientation orientation, EShapeType type, Point position, bool brickCheck, EDirection dropDirection)
        {
            var shape = Shapes[(int) type];
            var blocks = new Point[4];
            for (var i = 0; i < 4; i++)
            {
                int x = shape[1 + i*2], y = shape[2 + i*2];
                // Each step of 90 degrees turns the block clockwise inside the shape's box.
                for (var turn = 0; turn < (int) orientation; turn++)
                {
                    var oldX = x;
                    x = shape[0] - 1 - y;
                    y = oldX;
                }
                blocks[i] = position + Turn(new Point(x, y), dropDirection);
            }

            return new Tetrad
                   {
                       Blocks = blocks,
                       Position = position,
                       Type = type,
                       Orientation = orientation,
                       BrickCheck = brickCheck,
                       DropDirection = dropDirection
                   };
        }

        /// <summary>
        /// Turns an offset drawn for a Down dropper so that its y axis points in the drop direction.
        /// </summary>
        private static Point Turn(Point offset, EDirection dropDirection)
        {
            switch (dropDirection)
            {
                case EDirection.Up:
                    return new Point(-offset.X, -offset.Y);
                case EDirection.Left:
                    return new Point(-offset.Y, offset.X);
                case EDirection.Right:
                    return new Point(offset.Y, -offset.X);
                default:
                    return offset;
            }
        }

        internal void Translate(Point step)
        {
            Position += step;
            for (var i = 0; i < Blocks.Length; i++)
            {
                Blocks[i] += step;
            }
        }
    }
}
