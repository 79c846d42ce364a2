/*
 * Turns one controller's input into moves for the current piece each frame. Base UpdateInput ticks
 * the drop and move timers. Then rotation, fast drop, gravity, soft drop and sideways moves are
 * tried in that order against the GameField. A landing from any of these skips the later steps and
 * ends in ShapeCollided, whose result is returned. Two countdown timers give held sideways keys an
 * initial delay and then a repeat rate.
 */
#region

using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using GameTimer;
using ResolutionBuddy;
using Color = Microsoft.Xna.Framework.Color;

#endregion

namespace OppositesLib
{
    public class HumanPlayer : Player
    {
        /// <summary>
        /// Index 0 pairs with SidewaysDirections[0] and index 1 with SidewaysDirections[1].
        /// </summary>
        protected List<CountdownTimer> MoveTimers { get; private set; }

        public HumanPlayer(EDirection dropDirection, GameField gameField, GameSoundManager gameSounds, IOppositesInput controller, bool squareStart)
            : base(dropDirection, gameField, gameSounds, controller, squareStart)
        {
            MoveTimers = new List<CountdownTimer> {new CountdownTimer(), new CountdownTimer()};
            // Both timers start stopped, the same state ShapeCollided leaves them in after every
            // landing.
            StopMoveTimers();
        }

        protected override void UpdateMoveTimers(GameClock time)
        {
            foreach (var moveTimer in MoveTimers)
            {
                moveTimer.Update(time);
            }
        }

        protected override void StopMoveTimers()
        {
            foreach (var moveTimer in MoveTimers)
            {
                moveTimer.Stop();
            }
        }

        public override bool UpdateInput(GameField gameField, GameClock time, ScoreCard combinedScoreCard, Player opponent)
        {
            base.UpdateInput(gameField, time, combinedScoreCard, opponent);

            bool rotated = false;

            // Clockwise wins if both rotate inputs are set in one frame. rotated turns true only
            // when the GameField accepts the turned shape; otherwise CurrentShape comes back
            // unchanged.
            if (Controller.Clockwise)
            {
                CurrentShape = gameField.RotateRight(CurrentShape, ref rotated);
            }
            else if (Controller.CounterClockwise)
            {
                CurrentShape = gameField.RotateLeft(CurrentShape, ref rotated);
            }

            if (rotated)
            {
                PlaySound(EGameSound.rotate);
            }
            // hasShapeCollided tells later steps the piece has landed, whether from the fast drop,
            // an auto drop or a soft drop. hardDrop stays true only for the fast drop, so the
            // hard-drop sound plays only then.
            bool hasShapeCollided = false;
            bool hardDrop = false;
            if (Controller.FastDrop)
            {
                hasShapeCollided = true;
                hardDrop = true;
                // The shape moves until it is blocked. Each card gains 2 points per cell fallen,
                // so a 12-cell drop adds 24 to both. The piece counts as landed afterwards even at
                // distance zero.
                uint dist = gameField.FastDrop(CurrentShape);
                ScoreCard.AddHardDrop(dist);
                combinedScoreCard.AddHardDrop(dist);
                DropsPerSecond.AddDrop((int) dist, time.GetCurrentTime());
            }

            AutoDrop(gameField, time, ref hasShapeCollided);

            CheckSoftDropMovement(gameField, time, Controller, combinedScoreCard, ref hasShapeCollided);

            CheckHorizontalInput(gameField, Controller, hasShapeCollided);

            // Returns true while the piece is still falling. After a landing it returns whether
            // the next shape fits at its start point.
            return !hasShapeCollided || ShapeCollided(gameField, combinedScoreCard, hardDrop);
        }

        private void CheckSoftDropMovement(GameField gameField, GameClock time, IOppositesInput controller,
            ScoreCard combinedScoreCard, ref bool hasShapeCollided)
        {
            if (hasShapeCollided)
            {
                return;
            }
            if (controller.CheckDirectionHeld(DropDirection))
            {
                SoftDrop(gameField, time, combinedScoreCard, ref hasShapeCollided);
            }
        }

        private void CheckHorizontalInput(GameField gameField, IOppositesInput controller, bool hasShapeCollided)
        {
            // Skipped after a landing so the piece is not shifted before ShapeCollided commits it.
            // Only one sideways action runs per frame, and SidewaysDirections[0] is checked first.
            if (hasShapeCollided)
            {
                return;
            }
            if (controller.CheckDirectionPressed(SidewaysDirections[0]))
            {
                // If the player presses the direction key, then move 1 space
                if (gameField.Move(CurrentShape, SidewaysDirections[0]))
                {
                    PlaySound(EGameSound.sideways);
                    // A fresh press moves at once and arms the longer InitialScootDelay before a
                    // held key repeats. A blocked move leaves the timer as it was.
                    MoveTimers[0].Start(TetrisValues.InitialScootDelay);
                }
            }
            else if (controller.CheckDirectionPressed(SidewaysDirections[1]))
            {
                if (gameField.Move(CurrentShape, SidewaysDirections[1]))
                {
                    PlaySound(EGameSound.sideways);
                    MoveTimers[1].Start(TetrisValues.InitialScootDelay);
                }
            }
            else if (controller.CheckDirectionHeld(SidewaysDirections[0]))
            {
                // While the key is held, another step is tried only once the timer has run out.
                // The timer is then re-armed with ScootDelay, which sets the repeat rate.
                if (!MoveTimers[0].HasTimeRemaining)
                {
                    // if at least ?ms has passed since last move, try to move 1 more space
                    if (gameField.Move(CurrentShape, SidewaysDirections[0]))
                    {
                        PlaySound(EGameSound.sideways);
                        MoveTimers[0].Start(TetrisValues.ScootDelay);
                    }
                }
            }
            else if (controller.CheckDirectionHeld(SidewaysDirections[1]))
            {
                if (!MoveTimers[1].HasTimeRemaining)
                {
                    // if at least ?ms has passed since last move, try to move 1 more space
                    if (gameField.Move(CurrentShape, SidewaysDirections[1]))
                    {
                        PlaySound(EGameSound.sideways);
                        MoveTimers[1].Start(TetrisValues.ScootDelay);
                    }
                }
            }
            else
            {
                // With no sideways input both timers stop, so the next press starts the delay
                // sequence over.
                MoveTimers[0].Stop();
                MoveTimers[1].Stop();
            }
        }
    }
}
