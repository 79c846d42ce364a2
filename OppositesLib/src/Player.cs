/*
 * Holds the rules shared by every player. Each player owns a falling CurrentShape, a preview
 * NextShape, its own ScoreCard and two drop timers, and every move goes through the shared
 * GameField. Subclasses call the base UpdateInput to tick the timers, then combine AutoDrop,
 * SoftDrop and ShapeCollided. A ref flag carries "landed" through these steps, so each returns
 * early once it is set. The combined card passed in gets the same drop and line scoring as the
 * player's own.
 */
#region

using System;
using FontBuddyLib;
using GameTimer;
using HadoukInput;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MenuBuddy;
using TetrisRandomizer;

#endregion

namespace OppositesLib
{
    public abstract class Player
    {
        protected CountdownTimer SoftDropTimer { get; private set; }
        protected CountdownTimer AutoDropTimer { get; private set; }

        private GameSoundManager GameSounds { get; set; }

        public Tetrad CurrentShape { get; protected set; }
        public Tetrad NextShape { get; protected set; }

        protected EDirection DropDirection { get; set; }
        protected EDirection[] SidewaysDirections { get; private set; }

        public bool BrickCheck { get; protected set; }

        public ScoreCard ScoreCard { get; protected set; }
        public ShapeRandomizer ShapeGenerator { get; protected set; }
        public DropsPerSecondCounter DropsPerSecond { get; protected set; }
        public IOppositesInput Controller { get; private set; }

        public Player(EDirection dropDirection, GameField gameField, GameSoundManager gameSounds, IOppositesInput controller, bool squareStart)
        {
            Controller = controller;
            DropDirection = dropDirection;

            // Up and Left droppers move through bricks and Down and Right droppers through empty
            // cells. The same flag picks the deep sounds and sets the card's IsPlayerOne.
            BrickCheck = DropDirection == EDirection.Left
                         || DropDirection == EDirection.Up;

            // Sideways moves run across the drop axis: up and down in a horizontal game, left and
            // right in a vertical one.
            SidewaysDirections = gameField.IsHorizontalGame
                                 ? new[] {EDirection.Up, EDirection.Down}
                                 : new[] {EDirection.Left, EDirection.Right};

            GameSounds = gameSounds;

            ScoreCard = new ScoreCard(true, BrickCheck);

            ShapeGenerator = new ShapeRandomizer(DropDirection, BrickCheck, gameField.Width, gameField.Height);
            CurrentShape = ShapeGenerator.CreateInitialShape(squareStart);
            NextShape = ShapeGenerator.CreateRandomShape();

            SoftDropTimer = new CountdownTimer();
            AutoDropTimer = new CountdownTimer();
            DropsPerSecond = new DropsPerSecondCounter(5f);
            // FindTarget is a virtual hook, called here before any subclass constructor body has
            // run.
            FindTarget(gameField);

            AutoDropTimer.Start(AutoDropDelay());
            // Soft drop first waits the longer initial delay, so a drop key held at the start does
            // not push the piece at once.
            SoftDropTimer.Start(TetrisValues.InitialSoftDropDelay);
        }

        #region Abstract Methods

        protected abstract void UpdateMoveTimers(GameClock time);
        protected abstract void StopMoveTimers();

        #endregion

        #region Public Functions

        public virtual void FindTarget(GameField gameField)
        {
        }

        public virtual bool UpdateInput(GameField gameField, GameClock time, ScoreCard combinedScoreCard, Player opponent)
        {
            SoftDropTimer.Update(time);
            AutoDropTimer.Update(time);
            UpdateMoveTimers(time);
            opponent.DropsPerSecond.GetDropsPerSecond(time.GetCurrentTime());

            return true;
        }

        #endregion

        #region Protected Functions

        protected void AutoDrop(GameField gameField, GameClock time, ref bool hasShapeCollided)
        {
            if (hasShapeCollided)
            {
                return;
            }
            // When the gravity timer runs out the shape drops one cell, or is flagged landed if
            // blocked. Restarting SoftDropTimer too keeps a held soft drop from adding a second
            // step right after.
            if (0.0f >= AutoDropTimer.RemainingTime)
            {
                hasShapeCollided = !(gameField.DropShape(CurrentShape));
                DropsPerSecond.AddDrop(1, time.GetCurrentTime());
                AutoDropTimer.Start(AutoDropDelay());
                SoftDropTimer.Start(TetrisValues.SoftDropDelay);
            }
        }

        protected float AutoDropDelay()
        {
            // The delay shrinks linearly with level down to MinDropDelay. At 25 cleared lines the
            // level is 3, giving DropDelay - 3 * DropDelayLevelIncrement unless that falls below
            // the minimum.
            return Math.Max(TetrisValues.MinDropDelay,
                TetrisValues.DropDelay - TetrisValues.DropDelayLevelIncrement * ScoreCard.Level);
        }

        protected void SoftDrop(GameField gameField, GameClock time, ScoreCard combinedScoreCard, ref bool hasShapeCollided)
        {
            if (hasShapeCollided)
            {
                return;
            }
            if (SoftDropTimer.HasTimeRemaining)
            {
                return;
            }
            // Once the soft-drop timer has run out, each attempt scores one point on both cards,
            // whether or not the shape moved. It also restarts the gravity timer so gravity does
            // not drop the piece again straight after.
            hasShapeCollided = !gameField.Move(CurrentShape, DropDirection);
            ScoreCard.AddSoftDrop();
            combinedScoreCard.AddSoftDrop();
            DropsPerSecond.AddDrop(1, time.GetCurrentTime());
            AutoDropTimer.Start(AutoDropDelay());
            SoftDropTimer.Start(TetrisValues.SoftDropDelay);
        }

        protected bool ShapeCollided(GameField gameField, ScoreCard combinedScoreCard, bool hardDrop)
        {
            // Resetting soft drop to its initial delay keeps a drop key that is still held from
            // pushing the new piece at once.
            AutoDropTimer.Start(AutoDropDelay());
            SoftDropTimer.Start(TetrisValues.InitialSoftDropDelay);

            StopMoveTimers();

            int linesCleared = gameField.AddShapeToBricks(CurrentShape, DropDirection);

            ScoreCard.CalculateScore(linesCleared);
            combinedScoreCard.CalculateScore(linesCleared);

            if (linesCleared >= 1)
            {
                // Two or three lines play the combo sound and four the tetris sound. One line, or
                // more than four, plays combo only while the player's multiplier is at least 2.
                switch (linesCleared)
                {
                    case 2:
                        PlaySound(EGameSound.combo);
                        break;
                    case 3:
                        PlaySound(EGameSound.combo);
                        break;
                    case 4:
                        PlaySound(EGameSound.tetris);
                        break;
                    default:
                        if (ScoreCard.Multiplier >= 2)
                        {
                            PlaySound(EGameSound.combo);
                        }
                        else
                        {
                            PlaySound(EGameSound.line_clear);
                        }
                        break;

                }
            }
            else
            {
                if (hardDrop)
                {
                    PlaySound(EGameSound.hard_drop);
                }
                else
                {
                    PlaySound(EGameSound.place);
                }
            }

            CurrentShape = NextShape;
            NextShape = ShapeGenerator.CreateRandomShape();
            // The next shape spawns at the start point. False means it overlaps cells of the other
            // kind there.
            return gameField.IsValidShape(CurrentShape);
        }

        protected void PlaySound(EGameSound sound)
        {
            // Without a sound manager every request is ignored. The BrickCheck player gets the
            // deep variant of each sound, except the shared tetris sound.
            if (GameSounds == null)
            {
                return;
            }

            switch (sound)
            {
                case EGameSound.rotate:
                    GameSounds.PlaySound(BrickCheck ? GameSounds.rotate_deep : GameSounds.rotate);
                    break;
                case EGameSound.sideways:
                    GameSounds.PlaySound(BrickCheck ? GameSounds.sideways_deep : GameSounds.sideways);
                    break;
                case EGameSound.combo:
                    GameSounds.PlaySound(BrickCheck ? GameSounds.combo_deep : GameSounds.combo);
                    break;
                case EGameSound.line_clear:
                    GameSounds.PlaySound(BrickCheck ? GameSounds.line_clear_deep : GameSounds.line_clear);
                    break;
                case EGameSound.hard_drop:
                    GameSounds.PlaySound(BrickCheck ? GameSounds.hard_drop_deep : GameSounds.hard_drop);
                    break;
                case EGameSound.place:
                    GameSounds.PlaySound(BrickCheck ? GameSounds.place_deep : GameSounds.place);
                    break;
                case EGameSound.tetris:
                    GameSounds.PlaySound(GameSounds.tetris);
                    break;

            }
        }

        #endregion
    }
}
