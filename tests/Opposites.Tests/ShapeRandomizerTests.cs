/*
 * Checks that downward and upward ShapeRandomizer instances on a 10 by 20 field give fixed first
 * shapes, place every shape in columns 3 to 6 and inside the field, and produce every shape type
 * over many draws.
 */
using System.Collections.Generic;
using System.Linq;
using OppositesLib;
using Xunit;

namespace Opposites.Tests
{
    public class ShapeRandomizerTests
    {
        [Fact]
        public void BothDroppersStartInsideTheFieldOnTheSameFourColumns()
        {
            // The field serves only to validate shape positions.
            var field = new GameField(10, 20, false);
            var down = new ShapeRandomizer(EDirection.Down, false, 10, 20);
            var up = new ShapeRandomizer(EDirection.Up, true, 10, 20);

            var first = down.CreateInitialShape(true);
            Assert.Equal(EShapeType.ST_O, first.Type);
            var upFirst = up.CreateInitialShape(false);
            Assert.Equal(EShapeType.ST_I, upFirst.Type);
            Assert.Equal(new[] { 3, 4, 5, 6 }, upFirst.Blocks.Select(b => b.X).OrderBy(x => x));

            var seen = new HashSet<EShapeType>();
            // 200 rounds give 400 shapes, alternating between the two droppers.
            foreach (var shape in Enumerable.Range(0, 200).SelectMany(i => new[] { down.CreateRandomShape(), up.CreateRandomShape() }))
            {
                seen.Add(shape.Type);
                Assert.True(field.IsValidShape(shape));
                Assert.All(shape.Blocks, b => Assert.InRange(b.X, 3, 6));
            }
            // Each of the NumShapes types appeared at least once.
            Assert.Equal((int) EShapeType.NumShapes, seen.Count);
        }
    }
}
