#region

using System;
using System.Linq;
using GameTimer;
using Microsoft.Xna.Framework;

#endregion

namespace OppositesLib
{
    /// <summary>
    /// A computer player. FindTarget picks where the current shape should land; UpdateInput turns
    /// and slides it there one paced step at a time, then soft drops it.
    /// </summary>
    public class AIPlayer : Player
    {
        /// <summary>
        /// Field initialisers run before the base constructor, which already calls FindTarget.
        /// </summary>
        private readonly CountdownTimer _moveTimer = new CountdownTimer();

        private EShapeOrientation TargetOrientation { get; set; }

        /// <summary>
        /// The target position across the drop axis: x in a vertical game, y in a horizontal one.
        /// </summary>
        private int TargetSideways { get; set; }

        public AIPlayer(EDirection dropDirection, GameField gameField, GameSoundManager gameSounds, bool squareStart)
            : base(dropDirection, gameField, gameSounds, null, squareStart)
        {
            ScoreCard.IsAi = true;
        }

        protected override void UpdateMoveTimers(GameClock time)
        {
            _moveTimer.Update(time);
        }

        protected override void StopMoveTimers()
        {
            _moveTimer.Stop();
        }

        /// <summary>
        /// Tries every orientation reachable by turning right from where the shape is, slid to
        /// every reachable place, dropped, and keeps the best scored landing.
        /// </summary>
        public override void FindTarget(GameField gameField)
        {
            var best = float.MinValue;
            var turned = CurrentShape;
            for (var turns = 0; turns < (int) EShapeOrientation.NumOrientations && gameField.IsValidShape(turned); turns++)
            {
                foreach (var direction in SidewaysDirections)
                {
                    var slid = Copy(turned);
                    do
                    {
                        var landed = Copy(slid);
                        gameField.FastDrop(landed);
                        var score = Evaluate(gameField, landed);
                        if (score > best)
                        {
                            best = score;
                            TargetOrientation = landed.Orientation;
                            TargetSideways = Sideways(gameField, landed.Position);
                        }
                    } while (gameField.Move(slid, direction));
                }
                var rotated = false;
                turned = gameField.RotateRight(turned, ref rotated);
                if (!rotated)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Returns false only when a piece has landed and the next shape does not fit.
        /// </summary>
        public override bool UpdateInput(GameField gameField, GameClock time, ScoreCard combinedScoreCard, Player opponent)
        {
            base.UpdateInput(gameField, time, combinedScoreCard, opponent);

            var sideways = Sideways(gameField, CurrentShape.Position);
            var inPlace = CurrentShape.Orientation == TargetOrientation && sideways == TargetSideways;
            if (!inPlace && !_moveTimer.HasTimeRemaining)
            {
                var moved = false;
                if (CurrentShape.Orientation != TargetOrientation)
                {
                    CurrentShape = gameField.RotateRight(CurrentShape, ref moved);
                }
                else
                {
                    moved = gameField.Move(CurrentShape, SidewaysDirections[TargetSideways < sideways ? 0 : 1]);
                }
                if (!moved)
                {
                    // The way is blocked, so the shape lands where it is.
                    TargetOrientation = CurrentShape.Orientation;
                    TargetSideways = sideways;
                }
                _moveTimer.Start(TetrisValues.ScootDelay);
            }

            var hasShapeCollided = false;
            AutoDrop(gameField, time, ref hasShapeCollided);
            if (inPlace)
            {
                SoftDrop(gameField, time, combinedScoreCard, ref hasShapeCollided);
            }

            return !hasShapeCollided || ShapeCollided(gameField, combinedScoreCard, false);
        }

        #region Helpers

        private static Tetrad Copy(Tetrad shape)
        {
            return Tetrad.CreateShape(shape.Orientation, shape.Type, shape.Position, shape.BrickCheck, shape.DropDirection);
        }

        private static int Sideways(GameField gameField, Point position)
        {
            return gameField.IsHorizontalGame ? position.Y : position.X;
        }

        /// <summary>
        /// Weighs a landed shape by TetrisValues: the lines it would clear, the cells of its own
        /// kind it shuts in behind it, how far its blocks stand out toward its entry edge on
        /// average, and how far from the middle it lands (both players' shapes enter in the middle,
        /// so a positive CenterFieldWeight keeps the middle free).
        /// </summary>
        private float Evaluate(GameField gameField, Tetrad landed)
        {
            var width = gameField.IsHorizontalGame ? gameField.Height : gameField.Width;
            var numLines = gameField.IsHorizontalGame ? gameField.Width : gameField.Height;
            var step = GameField.Step(DropDirection);

            var linesCleared = landed.Blocks.Select(gameField.LineOf).Distinct().Count(line =>
                Enumerable.Range(0, width).All(i => gameField.GetCell(line, i) != BrickCheck
                                                    || landed.Blocks.Any(block => gameField.LineOf(block) == line && Sideways(gameField, block) == i)));

            var cellsShadowed = 0;
            foreach (var block in landed.Blocks)
            {
                for (var cell = block + step;
                     gameField.IsInside(cell) && gameField.GetShape(cell.X, cell.Y) == BrickCheck && !landed.Blocks.Contains(cell);
                     cell += step)
                {
                    cellsShadowed++;
                }
            }

            // A block's depth is its distance from the entry edge.
            var heightAdded = numLines - (float) landed.Blocks.Average(block =>
                step.X + step.Y > 0 ? gameField.LineOf(block) : numLines - 1 - gameField.LineOf(block));

            var fromCenter = Math.Abs((float) landed.Blocks.Average(block => Sideways(gameField, block)) - (width - 1)/2f);

            return TetrisValues.LinesClearedWeight*linesCleared
                   + TetrisValues.CellsShadowedWeight*cellsShadowed
                   + TetrisValues.HeightAddedWeight*heightAdded
                   + TetrisValues.CenterFieldWeight*fromCenter;
        }

        #endregion
    }
}
