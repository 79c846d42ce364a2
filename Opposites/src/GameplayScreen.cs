/*
 * Runs the shared two-player match and leaves player creation and the second score display to
 * subclasses. LoadContent wires up the screen grabber, play listener, analytics and sounds.
 * InitGame then places the next-shape previews, calls AddPlayers, hooks player one's scoring into
 * the play listener and builds the score renderers. Each input pass feeds the human controllers,
 * updates both players, ends the game on the first death, retargets players when the field's
 * dropped-block count changes, and syncs the combined multiplier. GameOver reports analytics and
 * pushes either the initials entry screen or the game-over screen.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ClutchPlayBuddy;
using MenuBuddy;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using GameTimer;
using HadoukInput;
using Palantir;
using OppositesLib;
using HighScoreBuddy;
using MonogameScreenTools;
using Palantir.Analytics;

namespace Opposites
{
    public abstract class GameplayScreen : BaseGameplayScreen, IGameScreen
    {
        #region Fields
        SpriteFont GameFont;
        IScreenGrabber ScreenGrabber;
        /// <summary>
        /// Top-left corner of each player's next-shape preview, indexed like Players. InitGame
        /// fills these in; until then they are zero vectors.
        /// </summary>
        private readonly Vector2[] PreviewPositions = new Vector2[2];
        #endregion

        #region Properties
        protected bool IsGameOver { get; private set; }

        protected GameSoundManager GameSounds { get; private set; }

        private Vector2 PreviewBlockSize
        {
            // Previews draw blocks 20% larger than field blocks, so a BlockSize of (20, 20) gives
            // preview blocks of (24, 24).
            get { return BlockSize * 1.2f; }
        }

        protected List<ScoreCardRenderer> ScoreCardRenderers{ get; set; }

        private bool SinglePlayer { get; set; }

        protected IClutchPlayListener Listener { get; set; }
        #endregion

        #region Constructor
        protected GameplayScreen(string screenName, GameSetup gameSetup, bool singlePlayer) : base(screenName, gameSetup)
        {
            Transition.OnTime = 0.5f; // Time for this screen to go up.
            Transition.OffTime = 1.0f; // Time for another screen to come in.

            SinglePlayer = singlePlayer;
            GameSounds = new GameSoundManager();
            CoveredByOtherScreens = false;
            ScoreCardRenderers = new List<ScoreCardRenderer>();
        }
        #endregion

        #region Load and Unload
        public override void LoadContent()
        {
            base.LoadContent();

            ScreenGrabber = this.ScreenManager.Game.Services.GetService<IScreenGrabber>();
            // Enabled here and disabled again in UnloadContent, so grabbing is on only while this
            // screen's content is loaded.
            ScreenGrabber.Enabled = true;
            Listener = this.ScreenManager.Game.Services.GetService<IClutchPlayListener>();
            Listener.Reset();

            // The as-cast yields null when the analytics service is not a GameAnalytics, and then
            // the start is not reported.
            GameAnalytics service = ScreenManager.Game.Services.GetService<IAnalytics>() as GameAnalytics;
            if (service != null)
            {
                service.StartGame(SinglePlayer);
            }

            GameFont = Content.Load<SpriteFont>("Fonts\\FredokaOne24");

            GameSounds.InitSounds(Content);
        }

        public override void UnloadContent()
        {
            base.UnloadContent();
            ScreenGrabber.Enabled = false;
        }
        #endregion
        
        #region Game Play
        protected override void InitGame()
        {
            base.InitGame();

            // Horizontal games put both previews above the field. With a preview block of 24,
            // player one's preview sits 48 right of the field's left edge and 72 above it. Player
            // two's sits 72 in from the right edge and 120 above.
            if (GameSetup.IsHorizontalGame)
            {
                PreviewPositions[0] = new Vector2(
                    GameFieldPosition.X + (PreviewBlockSize.X * 2),
                    GameFieldPosition.Y - (PreviewBlockSize.Y * 3));

                PreviewPositions[1] = new Vector2(
                    GameFieldPosition.X + GameSetup.GameFieldSizePixels.X - (PreviewBlockSize.X * 3),
                    GameFieldPosition.Y - (PreviewBlockSize.Y * 5));
            }
            else
            {
                // Vertical games put player one's preview two blocks left of the field near its
                // bottom, and player two's one block right of the field, one block below its top.
                PreviewPositions[0] = new Vector2(
                    GameFieldPosition.X - (PreviewBlockSize.X * 2),
                    GameFieldPosition.Y + GameSetup.GameFieldSizePixels.Y - (PreviewBlockSize.Y * 2));

                PreviewPositions[1] = new Vector2(
                    GameFieldPosition.X + GameSetup.GameFieldSizePixels.X + PreviewBlockSize.X,
                    GameFieldPosition.Y + PreviewBlockSize.Y);
            }

            // Add Players
            AddPlayers();

            // Register for score updates
            Players[0].ScoreCard.OnScore += new EventHandler<ScoreEventArgs>(ScoreCard_OnScore);

            // Add Score Renderers
            AddP1ScoreCardRenderer();
            AddP2ScoreCardRenderer();

            IsGameOver = false;
            // Reset time.  Without this, you start in the point
            // where the loading or transition started.
            this.ScreenManager.Game.ResetElapsedTime();
        }

        void ScoreCard_OnScore(object sender, ScoreEventArgs e)
        {
            StringBuilder messageBuilder = new StringBuilder();
            messageBuilder.Append(e.TotalScore);
            messageBuilder.Append(" Point");
            if (e.Level > 1)
            {
                messageBuilder.Append(" Lvl");
                messageBuilder.Append(e.Level);
            }
            if (e.Lines == 2)
            {
                messageBuilder.Append(" Double");
            }
            else if (e.Lines == 3)
            {
                messageBuilder.Append(" Triple");
            }
            else if (e.Lines == 4)
            {
                messageBuilder.Append(" QUADRUPLE");
            }
            else
            {
                messageBuilder.Append(" Single");
            }

            if (e.Multiplier > 1)
            {
                messageBuilder.Append(string.Format(" with {0}X combo", e.Multiplier));
            }
            
            Listener.AddPlay(e.TotalScore * e.Multiplier, messageBuilder.ToString());
        }

        /// <summary>
        /// Must fill Players[0] and Players[1], because InitGame reads both right after this call.
        /// </summary>
        protected abstract void AddPlayers();

        protected void AddP1ScoreCardRenderer()
        {
            // Player one's card is anchored 8 pixels right of the field and 148 above its bottom,
            // with the field's bottom-center as its second point, in black.
            ScoreCardRenderers.Add(new ScoreCardRenderer(Players[0].ScoreCard,
                new Vector2(GameFieldPosition.Right + 8, GameFieldPosition.Bottom-148),
                new Vector2(GameFieldPosition.Center.X, GameFieldPosition.Bottom),
                Content.Load<SpriteFont>(StyleSheet.SmallFontResource), 1.2f, Color.Black));
        }

        protected abstract void AddP2ScoreCardRenderer();
        #endregion

        #region Handle Input
        public override void HandleInput(InputState input)
        {
            base.HandleInput(input);

            if (!HasFocus)
            {
                return;
            }

            for (int i = 0; i < Players.Length; i++)
            {
                // The opponent is Players[1] for index 0 and Players[0] for every other index.
                Player otherPlayer = Players[0];
                if (i == 0)
                {
                    otherPlayer = Players[1];
                }
                HumanPlayer currentHumanPlayer = Players[i] as HumanPlayer;
                if (currentHumanPlayer != null)
                {
                    currentHumanPlayer.Controller.Update(input);
                }

                // Both players still update, but the game ends once even if both die in the same
                // update.
                if (!Players[i].UpdateInput(GameField, Time, CombinedScoreCard, otherPlayer) && !IsGameOver)
                {
                    // player returns false if they died
                    GameOver(i);
                }
                
            }

            if (!IsGameOver)
            {
                // NumBlocksDropped caches the field's count from the last check. Targets are
                // recomputed only on passes where that count has changed, not on every frame.
                if (NumBlocksDropped != GameField.NumBlocksDropped)
                {
                    NumBlocksDropped = GameField.NumBlocksDropped;
                    foreach (Player player in Players) 
                    {
                        // Update target for AI players
                        player.FindTarget(GameField);
                    }
                }
            }

            // Reset the combined multiplier if any of the players combos are reset
            CombinedScoreCard.ResetCombinedMultiplier(Players[0].ScoreCard.Multiplier, Players[1].ScoreCard.Multiplier);
        }

        /// <summary>
        /// loser is the index of the player whose update reported death. Analytics receives true
        /// when that index is not 0.
        /// </summary>
        protected void GameOver(int loser)
        {
            GameSounds.PlaySound(GameSounds.gameover);

            IsGameOver = true;

            #region Notify Analytics
            // Notify analytics of the game ending which will save down for later
            // sending to the server
            GameAnalytics analytics = ScreenManager.Game.Services.GetService<IAnalytics>() as GameAnalytics;
            // The null-conditional calls skip reporting when the service is missing or is not a
            // GameAnalytics. The combined card is sent with true and each player's card with
            // false.
            analytics?.GameEnded(SinglePlayer, loser != 0);
            analytics?.PlayerStats(CombinedScoreCard, true);
            foreach (Player player in Players)
            {
                analytics?.PlayerStats(player.ScoreCard, false);
            }
            #endregion
            
            #region Check for High Score
            IHighScoreTable highScoreTable = ScreenManager.Game.Services.GetService<IHighScoreTable>();
            if (OppositesHighScoreTable.CheckForHighScores(Players[0].ScoreCard, highScoreTable) ||
                OppositesHighScoreTable.CheckForHighScores(Players[1].ScoreCard, highScoreTable) ||
                OppositesHighScoreTable.CheckForHighScores(CombinedScoreCard, highScoreTable))
            {
                // The initials screen receives both players and the combined card; in that case
                // the plain game-over screen is not pushed from here.
                EnterInitialsScreen enterInitialsScreen = new EnterInitialsScreen(Players[0], Players[1], CombinedScoreCard, Content);
                ScreenManager.AddScreen(enterInitialsScreen, ControllingPlayer);
            }
            else
            {
                GameOverScreen gameOverScreen = new GameOverScreen();
                ScreenManager.AddScreen(gameOverScreen, ControllingPlayer);
            }

            #endregion
        }
        #endregion

        #region Drawing
        public override void Draw(GameTime gameTime)
        {
            // Base drawing runs first, outside this method's sprite batch, so the field, previews
            // and scores are drawn over it.
            base.Draw(gameTime);

            ScreenManager.SpriteBatchBegin( SpriteSortMode.Deferred );

            DrawGameField();
            DrawShapePreviews();
            DrawScores();

            if (Transition.TransitionPosition > 0)
            {
                // The fade amount is 1 minus the transition alpha: an alpha of 0.25 gives 0.75.
                FadeBackground(1.0f - Transition.Alpha);
            }

            ScreenManager.SpriteBatchEnd();
        }

        #region  Score Card

        protected override void DrawScores()
        {
            base.DrawScores();

            foreach (ScoreCardRenderer item in ScoreCardRenderers)
            {
                item.Draw(ScreenManager.SpriteBatch, Time, this);
            }
        }
        #endregion

        protected void DrawShapePreviews()
        {
            // Draw the next block shape for each player's grid.
            for (int i = 0; i < Players.Length; i++)
            {
                // Each preview's tint follows that player's BrickCheck flag, black when set and
                // white otherwise, with the transition alpha applied.
                Color color = Players[i].BrickCheck ?
                Transition.AlphaColor(Color.Black) :
                Transition.AlphaColor(Color.White);

                foreach (Point point in Players[i].NextShape.Blocks)
                {
                    // Blocks are placed relative to the shape's own position and scaled by the
                    // preview block size, truncated to whole pixels. With a preview block of 24, a
                    // block at (5, 3) in a shape positioned at (4, 2) draws at offset (24, 24).
                    this.ScreenManager.SpriteBatch.Draw(BlocksTexture,
                        new Rectangle(
                            (int)PreviewPositions[i].X + (point.X - Players[i].NextShape.Position.X) * (int)PreviewBlockSize.X,
                            (int)PreviewPositions[i].Y + (point.Y - Players[i].NextShape.Position.Y) * (int)PreviewBlockSize.Y,
                            (int)PreviewBlockSize.X,
                            (int)PreviewBlockSize.Y),
                        color);
                }
            }
        }
        #endregion
    }
}
