/*
 * Collects initials from both players after a game, then records high scores and moves on to the
 * game-over screen. LoadContent checks the combined and per-player score cards against the high
 * score table. It then creates one entry widget per player, pre-filling human players from their
 * stored initials and letting non-human players spell their name automatically, and starts a
 * 35-second limit. Update finishes both entries when the limit runs out, just as the cancel button
 * does, and exits once both report finished. ExitScreen writes the names into the score cards,
 * saves human initials, submits all three cards, and opens the game-over screen.
 */
using GameTimer;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MenuBuddy;

using OppositesLib;

using PerpetualEngine.Storage;

using ResolutionBuddy;

using System;

using ToastBuddyLib;

namespace Opposites
{
    public class EnterInitialsScreen : WidgetScreen, IGameScreen
    {

        #region Fields
        const float _screenTime = 35f;

        Player Player1 { get; set; }
        Player Player2 { get; set; }

        ScoreCard CombinedScoreCard { get; set; }

        PlayerInitials P1Initials { get; set; }
        PlayerInitials P2Initials { get; set; }

        CountdownTimer ExitTimer = new CountdownTimer();
        #endregion

        #region Initialization
        public EnterInitialsScreen(Player player1, Player player2, ScoreCard combined, Microsoft.Xna.Framework.Content.ContentManager content) : base("Enter Initials!", content)
        {
	        Transition.OnTime = .5f;
	        CoverOtherScreens = true;
	        CoveredByOtherScreens = false;

            Player1 = player1;
            Player2 = player2;

            CombinedScoreCard = combined;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            var highScores = ScreenManager.Game.Services.GetService<HighScoreBuddy.IHighScoreTable>();
            bool isNewHigh = OppositesHighScoreTable.CheckForHighScores(CombinedScoreCard, highScores);
            // A player's entry is marked dontCare only when neither that player's own card nor the
            // combined card makes the table.
            bool p1DontCare = !OppositesHighScoreTable.CheckForHighScores(Player1.ScoreCard, highScores) && !isNewHigh;
            bool p2DontCare = !OppositesHighScoreTable.CheckForHighScores(Player2.ScoreCard, highScores) && !isNewHigh;

            CreatePlayerInitials(Player1, true, p1DontCare);
            CreatePlayerInitials(Player2, false, p2DontCare);

            // Player 1's entry sits at three quarters of the screen height and player 2's at one
            // quarter. Example: on a 720-pixel screen that is 540 and 180.
            P1Initials.Position = new Point(ResolutionBuddy.Resolution.ScreenArea.Center.X, (int)(ResolutionBuddy.Resolution.ScreenArea.Height * 0.75f));
            P2Initials.Position = new Point(ResolutionBuddy.Resolution.ScreenArea.Center.X, (int)(ResolutionBuddy.Resolution.ScreenArea.Height * 0.25f));
            
            AddItem(P1Initials);
            AddItem(P2Initials);

            var cancel = AddCancelButton();
            cancel.OnClick += Cancel_OnClick;
            
            ExitTimer.Start(_screenTime);
        }

        private void Cancel_OnClick(object sender, InputHelper.ClickEventArgs e)
        {
            P1Initials.SetFinished();
            P2Initials.SetFinished();
        }


        void CreatePlayerInitials(Player player, bool p1, bool dontCare)
        {
            PlayerInitials playerInitials = null;

            if (player is HumanPlayer)
            {
                // Falls back to "AAA" when nothing is stored. The stored value must have at least
                // three characters, because exactly the first three are read.
                var initials = SimpleStorage.EditGroup("high scores").Get(p1 ? "p1" : "p2") ?? "AAA";
                playerInitials = new PlayerInitials(p1, this, new[] { initials[0], initials[1], initials[2] }, dontCare, false);
            }
            else
            {
                // Non-human entries always start at "AAA" and step toward their own name.
                playerInitials = new AIInitials(p1, this, new[] { 'A', 'A', 'A' }, dontCare);
            }

            if (p1)
            {
                P1Initials = playerInitials;
            }else{
                P2Initials = playerInitials;
            }
        }
        #endregion


        #region Update & Draw
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {


            // The limit only counts down while the screen is active and the timer is not paused.
            if (IsActive && !ExitTimer.Paused)
            {
                ExitTimer.Update(gameTime);

                if (!ExitTimer.HasTimeRemaining)
                {
                    P1Initials.SetFinished();
                    P2Initials.SetFinished();
                }

                // Exits only when both entries are finished, whether by input, by the time limit
                // or by cancel.
                if (P1Initials.IsFinished && P2Initials.IsFinished)
                {
                    ExitScreen();
                }
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        /// <summary>
        /// Every input state goes to both entries, so each one must ignore controls that are not
        /// its own. A null input throws.
        /// </summary>
        public void HandleInput(HadoukInput.InputState input)
        {
            if (input == null)
            {
                throw new ArgumentNullException("input");
            }

            P1Initials.HandleInput(input, Time);
            P2Initials.HandleInput(input, Time);
        }

        public override void ExitScreen()
        {
            ExitTimer.Stop();

            // The names are copied before anything is stored, because the combined name and the
            // high score entries below read them.
            Player1.ScoreCard.PlayerName = P1Initials.PlayerName;
            Player2.ScoreCard.PlayerName = P2Initials.PlayerName;

            var store = SimpleStorage.EditGroup("high scores");

            // Only human players' initials are saved, so an automatic name never replaces the
            // stored pre-fill.
            if(Player1 is HumanPlayer)
            {
                store.Put("p1", P1Initials.PlayerName);
            }
            if(Player2 is HumanPlayer)
            {
                store.Put("p2", P2Initials.PlayerName);
            }
            
            // Example: entries "ABC" and "BOT" give the combined name "ABC & BOT".
            CombinedScoreCard.PlayerName = P1Initials.PlayerName + " & " + P2Initials.PlayerName;

            var toast = ScreenManager.Game.Services.GetService<IToastBuddy>();
            var highScores = ScreenManager.Game.Services.GetService<HighScoreBuddy.IHighScoreTable>();
            OppositesHighScoreTable.AddHighScores(Player1.ScoreCard, highScores, toast);
            OppositesHighScoreTable.AddHighScores(Player2.ScoreCard, highScores, toast);
            OppositesHighScoreTable.AddHighScores(CombinedScoreCard, highScores, toast);

            // The game-over screen is added before this screen exits.
            ScreenManager.AddScreen(new GameOverScreen(), ControllingPlayer);
            base.ExitScreen();
        }
        
        
        public void Click(Vector2 pos)
        {
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatchBegin();
            FadeBackground();
            ScreenManager.SpriteBatchEnd();

            base.Draw(gameTime);
        }
        #endregion
    }
}
