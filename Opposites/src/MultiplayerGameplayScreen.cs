/*
 * Sets up the two-human version of the match. Each player gets an on-screen control layout whose
 * buttons feed a soft controller, and the second player's score card sits left of the field.
 * Update keeps both layouts in step with the game clock and tells them whether play is still
 * running.
 */
using System;
using AdMobBuddy;
using MenuBuddy;
using OppositesLib;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using RandomExtensions;

namespace Opposites
{
	public class MultiplayerGameplayScreen : GameplayScreen
    {
        PlayerControlLayout p1ControlLayout;
        PlayerControlLayout p2ControlLayout;

        public MultiplayerGameplayScreen(GameSetup gameSetup) : base("MultiplayerGameplayScreen", gameSetup, false)
        {
        }

        protected override void AddPlayers()
        {
            // Add Controlsets (only need to do this if a player is controlled by a human)
            this.p1ControlLayout = new PlayerControlLayout(true, TransitionWipeType.RightToLeft, this)
            {
                Position = new Point(ResolutionBuddy.Resolution.TitleSafeArea.Left, ResolutionBuddy.Resolution.TitleSafeArea.Bottom),
                Horizontal = HorizontalAlignment.Left,
                Vertical = VerticalAlignment.Bottom
            };
            AddItem(this.p1ControlLayout);
            SoftController p1 = new SoftController(this.p1ControlLayout.ClockwiseButton, this.p1ControlLayout.UpButton, this.p1ControlLayout.DownButton, this.p1ControlLayout.LeftButton, this.p1ControlLayout.RightButton);

            // Player two's controls are anchored to the top-left of the title-safe area with a
            // bottom-to-top wipe, mirroring player one's bottom-left placement.
            this.p2ControlLayout = new PlayerControlLayout(false, TransitionWipeType.BottomToTop, this)
            {
                Position = new Point(ResolutionBuddy.Resolution.TitleSafeArea.Left, ResolutionBuddy.Resolution.TitleSafeArea.Top),
                Horizontal = HorizontalAlignment.Left,
                Vertical = VerticalAlignment.Top
            };
            AddItem(this.p2ControlLayout);
            SoftController p2 = new SoftController(this.p2ControlLayout.ClockwiseButton, this.p2ControlLayout.UpButton, this.p2ControlLayout.DownButton, this.p2ControlLayout.LeftButton, this.p2ControlLayout.RightButton);

            // Seeded with the current millisecond, 0 to 999. Player two always gets the opposite
            // flag, so the two players never share the same value.
            bool randomCheck = (new Random(DateTime.Now.Millisecond)).NextBool();
            Players[0] = new HumanPlayer(GameSetup.P1DropDirection, GameField, GameSounds, p1, randomCheck);
            Players[1] = new HumanPlayer(GameSetup.P2DropDirection, GameField, GameSounds, p2, !randomCheck);
        }

        protected override void AddP2ScoreCardRenderer()
        {
            // Anchored 8 pixels left of the field and 16 below its top, in white.
            ScoreCardRenderers.Add(new ScoreCardRenderer(Players[1].ScoreCard,
                new Vector2(GameFieldPosition.Left - 8, GameFieldPosition.Top + 16),
                new Vector2(GameFieldPosition.Center.X, GameFieldPosition.Top),
                Content.Load<SpriteFont>(StyleSheet.SmallFontResource), 1.2f, Color.White));
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // Once GameOver sets IsGameOver, both layouts are updated with false.
            this.p1ControlLayout.Update(!IsGameOver, this.Time);
            this.p2ControlLayout.Update(!IsGameOver, this.Time);
        }
    }
}
