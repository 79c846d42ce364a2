#region

using System.Linq;
using Microsoft.Xna.Framework;

#endregion

namespace OppositesLib
{
    /// <summary>
    /// One field of two kinds of cell, bricks and empty cells. A BrickCheck shape (the Up or Left
    /// dropper) moves through bricks, the other shape through empty cells, and a landing turns
    /// the shape's cells to the other kind. Lines are rows in a vertical game and columns in a
    /// horizontal one.
    /// </summary>
    public class GameField
    {
        private readonly bool[,] _bricks;

        public int Width { get; private set; }
        public int Height { get; private set; }
        public bool IsHorizontalGame { get; private set; }

        /// <summary>
        /// Counts landings, so callers can tell when the field has changed.
        /// </summary>
        public uint NumBlocksDropped { get; private set; }

        private int NumLines
        {
            get { return IsHorizontalGame ? Width : Height; }
        }

        private int LineLength
        {
            get { return IsHorizontalGame ? Height : Width; }
        }

        /// <summary>
        /// The BrickCheck player enters at the bottom (or right) edge, so that half starts as bricks.
        /// </summary>
        public GameField(int width, int height, bool isHorizontal)
        {
            Width = width;
            Height = height;
            IsHorizontalGame = isHorizontal;
            _bricks = new bool[width, height];
            for (var line = NumLines/2; line < NumLines; line++)
            {
                FillLine(line, true);
            }
        }

        #region Public Methods

        public bool GetShape(int x, int y)
        {
            return _bricks[x, y];
        }

        /// <summary>
        /// A shape fits where all its blocks are inside the field on cells of its own kind.
        /// </summary>
        public bool IsValidShape(Tetrad shape)
        {
            return shape.Blocks.All(block => IsInside(block) && _bricks[block.X, block.Y] == shape.BrickCheck);
        }

        /// <summary>
        /// Moves the shape one cell, or leaves it where it was and returns false.
        /// </summary>
        public bool Move(Tetrad shape, EDirection direction)
        {
            shape.Translate(Step(direction));
            if (IsValidShape(shape))
            {
                return true;
            }
            shape.Translate(Point.Zero - Step(direction));
            return false;
        }

        public bool DropShape(Tetrad shape)
        {
            return Move(shape, shape.DropDirection);
        }

        public uint FastDrop(Tetrad shape)
        {
            uint cellsFallen = 0;
            while (DropShape(shape))
            {
                cellsFallen++;
            }
            return cellsFallen;
        }

        public Tetrad RotateRight(Tetrad shape, ref bool rotated)
        {
            return Rotate(shape, 1, ref rotated);
        }

        public Tetrad RotateLeft(Tetrad shape, ref bool rotated)
        {
            return Rotate(shape, 3, ref rotated);
        }

        /// <summary>
        /// Turns the shape's cells to the other kind and clears every line it wholly turned. The
        /// lines between a cleared line and the dropper's entry edge move one step in the drop
        /// direction, and a fresh line of the dropper's own kind enters at that edge.
        /// </summary>
        public int AddShapeToBricks(Tetrad shape, EDirection dropDirection)
        {
            foreach (var block in shape.Blocks)
            {
                _bricks[block.X, block.Y] = !shape.BrickCheck;
            }
            NumBlocksDropped++;

            var step = IsHorizontalGame ? Step(dropDirection).X : Step(dropDirection).Y;
            var entryLine = step > 0 ? 0 : NumLines - 1;

            // Lines nearest the entry edge go first, so a shift never moves a line still to check.
            var linesCleared = 0;
            foreach (var line in shape.Blocks.Select(LineOf).Distinct().OrderBy(line => line*step))
            {
                if (Enumerable.Range(0, LineLength).Any(i => GetCell(line, i) != !shape.BrickCheck))
                {
                    continue;
                }
                for (var moved = line; moved != entryLine; moved -= step)
                {
                    for (var i = 0; i < LineLength; i++)
                    {
                        SetCell(moved, i, GetCell(moved - step, i));
                    }
                }
                FillLine(entryLine, shape.BrickCheck);
                linesCleared++;
            }
            return linesCleared;
        }

        #endregion

        #region Helpers

        internal static Point Step(EDirection direction)
        {
            switch (direction)
            {
                case EDirection.Up:
                    return new Point(0, -1);
                case EDirection.Down:
                    return new Point(0, 1);
                case EDirection.Left:
                    return new Point(-1, 0);
                default:
                    return new Point(1, 0);
            }
        }

        internal bool IsInside(Point cell)
        {
            return cell.X >= 0 && cell.X < Width && cell.Y >= 0 && cell.Y < Height;
        }

        internal int LineOf(Point cell)
        {
            return IsHorizontalGame ? cell.X : cell.Y;
        }

        internal bool GetCell(int line, int i)
        {
            return IsHorizontalGame ? _bricks[line, i] : _bricks[i, line];
        }

        private void SetCell(int line, int i, bool brick)
        {
            if (IsHorizontalGame)
            {
                _bricks[line, i] = brick;
            }
            else
            {
                _bricks[i, line] = brick;
            }
        }

        private void FillLine(int line, bool brick)
        {
            for (var i = 0; i < LineLength; i++)
            {
                SetCell(line, i, brick);
            }
        }

        private Tetrad Rotate(Tetrad shape, int quarterTurns, ref bool rotated)
        {
            var turned = Tetrad.CreateShape((EShapeOrientation) (((int) shape.Orientation + quarterTurns)%(int) EShapeOrientation.NumOrientations),
                shape.Type, shape.Position, shape.BrickCheck, shape.DropDirection);
            if (!IsValidShape(turned))
            {
                return shape;
            }
            rotated = true;
            return turned;
        }

        #endregion
    }
}
