/*
 * Creates a player's shapes at a fixed start point chosen by drop direction, taking types from a
 * RandomBag. The opening piece is written into the bag's history like a drawn one. Every shape
 * starts in CW0 orientation.
 */
#region

using System;
using TetrisRandomizer;
using Microsoft.Xna.Framework;

#endregion

namespace OppositesLib
{
    public class ShapeRandomizer
    {
        #region Properties

        private RandomBag Bag { get; set; }

        private bool BrickCheck { get; set; }

        private EDirection DropDirection { get; set; }

        private Point StartPoint { get; set; }
        #endregion

        #region Constructor

        public ShapeRandomizer(EDirection dropDirection, bool brickCheck, int width, int height)
        {
            // One less than the enum count is passed as the shape count. The history is primed
            // with Z and S before any draw.
            Bag = new RandomBag(Enum.GetValues(typeof (EShapeType)).Length - 1, 4, 6);
            Bag.AddShapeToHistory((int) EShapeType.ST_Z);
            Bag.AddShapeToHistory((int) EShapeType.ST_S);
            Bag.AddShapeToHistory((int) EShapeType.ST_Z);
            Bag.AddShapeToHistory((int) EShapeType.ST_S);

            BrickCheck = brickCheck;
            DropDirection = dropDirection;

            // The start point sits on the dropper's entry edge. On a 10 by 20 field, Down starts
            // at (3, 0), Up at (6, 19), Left at (9, 8) and Right at (0, 11).
            switch (dropDirection)
            {
                case EDirection.Up:
                    StartPoint = new Point(width/2 + 1, height - 1);
                    break;
                case EDirection.Down:
                    StartPoint = new Point(width/2 - 2, 0);
                    break;
                case EDirection.Left:
                    StartPoint = new Point(width - 1, height/2 - 2);
                    break;
                case EDirection.Right:
                    StartPoint = new Point(0, height/2 + 1);
                    break;
            }
        }

        #endregion

        #region Public Methods

        public Tetrad CreateInitialShape(bool squareStart)
        {
            var shape = squareStart ? EShapeType.ST_O : EShapeType.ST_I;
            // The fixed opening shape goes into the bag history just as a drawn shape would.
            Bag.AddShapeToHistory((int) shape);

            return Tetrad.CreateShape(EShapeOrientation.CW0,
                shape,
                StartPoint,
                BrickCheck,
                DropDirection);
        }

        public Tetrad CreateRandomShape()
        {
            // The bag's integer is cast straight to EShapeType, so the bag's range must match the
            // enum's values.
            var shape = (EShapeType)Bag.Next();

            return Tetrad.CreateShape(EShapeOrientation.CW0,
                shape,
                StartPoint,
                BrickCheck,
                DropDirection);

        }

        #endregion
    }
}
