/*
 * Sets up the one-player version of the match: a human using an on-screen control layout faces an
 * AI player, with the random flag split between them. Only player one has controls, so Update
 * refreshes just that layout.
 */
using System;
using AdMobBuddy;
using MenuBuddy;
using OppositesLib;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using ResolutionBuddy;
using RandomExtensions;

namespace Opposites
{
	public class SingleGameplayScreen : GameplayScreen
	{
        PlayerControlLayout p1ControlLayout;

        public SingleGameplayScreen(GameSetup gameSetup)
			: base("SingleGameplayScreen", gameSetup, true)
		{
		}

		protected override void AddPlayers()
		{
            this.p1ControlLayout = new PlayerControlLayout(true, TransitionWipeType.RightToLeft, this)
            {
                Position = new Point(ResolutionBuddy.Resolution.TitleSafeArea.Left, ResolutionBuddy.Resolution.TitleSafeArea.Bottom),
                Horizontal = HorizontalAlignment.Left,
                Vertical = VerticalAlignment.Bottom
            };
            AddItem(this.p1ControlLayout);
            SoftController p1 = new SoftController(this.p1ControlLayout.ClockwiseButton, this.p1ControlLayout.UpButton, this.p1ControlLayout.DownButton, this.p1ControlLayout.LeftButton, this.p1ControlLayout.RightButton);

            // The AI player takes the negation of the human's random flag, so the two always
            // differ.
            bool randomCheck = (new Random(DateTime.Now.Millisecond)).NextBool();
            Players[0] = new HumanPlayer(GameSetup.P1DropDirection, GameField, GameSounds, p1, randomCheck);
            Players[1] = new AIPlayer(GameSetup.P2DropDirection, GameField, GameSounds, !randomCheck);
        }

        protected override void AddP2ScoreCardRenderer()
        {
            // Player two's card is pinned to the title-safe area's left edge rather than to the
            // field, 16 below the field's top.
            ScoreCardRenderers.Add(new ScoreCardRenderer(Players[1].ScoreCard,
                new Vector2(ResolutionBuddy.Resolution.TitleSafeArea.Left, GameFieldPosition.Top + 16),
                new Vector2(GameFieldPosition.Center.X, GameFieldPosition.Top),
                Content.Load<SpriteFont>(StyleSheet.SmallFontResource), 1.2f, Color.White));
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            // There is no second layout to update, since the AI player has no controls.
            this.p1ControlLayout.Update(!IsGameOver, this.Time);
        }
    }
}
