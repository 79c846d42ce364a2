/*
 * Checks GameField's placement, movement and line-clearing rules on small fields, building shapes
 * through Tetrad.CreateShape and reading single cells with GetShape. In each fresh field the rows
 * before the middle read false and those from the middle on read true, and the asserts trace
 * moves, drops and clears against that border cell by cell.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using OppositesLib;
using Xunit;

namespace Opposites.Tests
{
    public class GameFieldTests
    {
        /// <summary>
        /// Ties the shape's kind flag to its drop direction: the flag is true exactly for Up
        /// droppers.
        /// </summary>
        private static Tetrad Shape(EShapeType type, EShapeOrientation orientation, int x, int y, EDirection drop = EDirection.Down)
        {
            return Tetrad.CreateShape(orientation, type, new Point(x, y), drop == EDirection.Up, drop);
        }

        [Fact]
        public void ShapesFitOnlyInsideTheFieldOnCellsOfTheirOwnKind()
        {
            var field = new GameField(10, 20, false);
            // In a 10 by 20 field row 10 starts true and row 9 false, the border between the
            // halves.
            Assert.True(field.GetShape(0, 10) && !field.GetShape(0, 9));

            Assert.True(field.IsValidShape(Shape(EShapeType.ST_T, EShapeOrientation.CW0, 3, 0)));
            // The same Down-dropping T as above, but with the Up kind flag, is rejected at the
            // same spot.
            Assert.False(field.IsValidShape(Tetrad.CreateShape(EShapeOrientation.CW0, EShapeType.ST_T, new Point(3, 0), true, EDirection.Down)));
            Assert.True(field.IsValidShape(Shape(EShapeType.ST_T, EShapeOrientation.CW0, 6, 19, EDirection.Up)));
            // At row 9 the Up dropper reaches past the border into the false half and is invalid.
            Assert.False(field.IsValidShape(Shape(EShapeType.ST_T, EShapeOrientation.CW0, 6, 9, EDirection.Up)));

            // A blocked move or turn leaves the shape as it was.
            var shape = Shape(EShapeType.ST_I, EShapeOrientation.CW0, 0, 0);
            Assert.False(field.Move(shape, EDirection.Left));
            // FastDrop moves the shape in place and returns the rows it fell: 8 here, which leaves
            // Position at (0, 8).
            Assert.Equal(8u, field.FastDrop(shape));
            // Once the shape rests, one more step is refused and DropShape reports false.
            Assert.False(field.DropShape(shape));
            Assert.Equal(new Point(0, 8), shape.Position);
            var turned = false;
            // A blocked turn returns the very same instance with turned left false; a successful
            // one sets turned and returns the turned shape.
            Assert.Same(shape, field.RotateRight(shape, ref turned));
            Assert.False(turned);

            var high = Shape(EShapeType.ST_I, EShapeOrientation.CW0, 3, 0);
            var vertical = field.RotateLeft(high, ref turned);
            Assert.True(turned);
            Assert.Equal(new[] { 4 }, vertical.Blocks.Select(b => b.X).Distinct());
        }

        [Fact]
        public void FullLinesClearAndTheLinesBehindThemShiftInTheDropDirection()
        {
            var field = new GameField(4, 8, false);
            // L then J are hard dropped on a 4 by 8 field; neither completes a row, so
            // AddShapeToBricks reports 0 cleared lines each time.
            foreach (var shape in new[] { Shape(EShapeType.ST_L, EShapeOrientation.CW0, 0, 0), Shape(EShapeType.ST_J, EShapeOrientation.CW270, 0, 0) })
            {
                field.FastDrop(shape);
                Assert.Equal(0, field.AddShapeToBricks(shape, EDirection.Down));
            }
            Assert.True(field.GetShape(0, 3) && field.GetShape(0, 2) && field.GetShape(1, 0) && !field.GetShape(3, 3));

            var i = Shape(EShapeType.ST_I, EShapeOrientation.CW90, 1, 0);
            Assert.Equal(0u, field.FastDrop(i));
            Assert.Equal(2, field.AddShapeToBricks(i, EDirection.Down));

            // Rows 2 and 3 were full: rows 0 and 1 moved down two and empty rows entered at the top.
            Assert.Equal(3u, field.NumBlocksDropped);
            Assert.True(field.GetShape(1, 3) && field.GetShape(3, 3) && field.GetShape(1, 2) && field.GetShape(3, 2));
            Assert.False(field.GetShape(0, 3) || field.GetShape(2, 2) || field.GetShape(1, 1) || field.GetShape(3, 0));
            // Row 4, the first row of the other half, is untouched by the clear.
            Assert.True(field.GetShape(0, 4));
        }

        [Fact]
        public void AnUpDropperClearsByEmptyingARowAndTheBorderMovesUp()
        {
            var field = new GameField(4, 8, false);
            var i = Shape(EShapeType.ST_I, EShapeOrientation.CW0, 3, 7, EDirection.Up);
            Assert.Equal(2u, field.FastDrop(i));
            // The Up dropper's landing completes one line; afterwards rows 4 and 7 read true in
            // every column and row 3 reads false.
            Assert.Equal(1, field.AddShapeToBricks(i, EDirection.Up));
            Assert.True(Enumerable.Range(0, 4).All(x => field.GetShape(x, 4) && field.GetShape(x, 7) && !field.GetShape(x, 3)));
        }
    }
}
