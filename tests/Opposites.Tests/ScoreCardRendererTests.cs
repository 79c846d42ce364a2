/*
 * Draws ScoreCardRenderer and CombinedScoreCardRenderer through a running TestGame's sprite batch
 * and records every string their text writers are asked to write. Subclasses replace the
 * renderers' RainbowText or NormalText writer with recording ones that keep each text and then
 * draw it as before. That lets the tests follow which banner, score or combo line shows as the
 * ScoreCard changes and the clock advances. Draw clears the record before each frame, so each
 * assert sees one frame's text.
 */
#region

using System;
using System.Collections.Generic;
using FontBuddyLib;
using GameTimer;
using MenuBuddy;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OppositesLib;
using Xunit;

#endregion

namespace Opposites.Tests
{
    /// <summary>
    /// The renderers draw with the game's real font under Xvfb; their font buddies are swapped for
    /// ones that note each text before drawing it.
    /// </summary>
    public class ScoreCardRendererTests
    {
        private class RainbowRecorder : RainbowTextBuddy
        {
            public List<string> Written { get; } = new List<string>();

            /// <summary>
            /// Records the text, then draws it and returns whatever the base writer returns.
            /// </summary>
            public override float Write(string text, Vector2 position, Justify justification, float scale,
                Color color, SpriteBatch spriteBatch, GameClock time)
            {
                Written.Add(text);
                return base.Write(text, position, justification, scale, color, spriteBatch, time);
            }
        }

        private class OutlineRecorder : OutlineTextBuddy
        {
            public List<string> Written { get; } = new List<string>();

            public override float Write(string text, Vector2 position, Justify justification, float scale,
                Color color, SpriteBatch spriteBatch, GameClock time)
            {
                Written.Add(text);
                return base.Write(text, position, justification, scale, color, spriteBatch, time);
            }
        }

        private class BannerRenderer : ScoreCardRenderer
        {
            public RainbowRecorder Banner { get; } = new RainbowRecorder();

            public BannerRenderer(ScoreCard card, SpriteFont font)
                : base(card, new Vector2(600, 1300), new Vector2(540, 1440), font, 1.2f, Color.Black)
            {
                Banner.Font = font;
                // The font and sprite effects come from the writer being replaced, so the recorder
                // draws the same way.
                Banner.SpriteEffects = RainbowText.SpriteEffects;
                RainbowText = Banner;
            }
        }

        private class CombinedRenderer : CombinedScoreCardRenderer
        {
            public OutlineRecorder Text { get; } = new OutlineRecorder();

            public CombinedRenderer(ScoreCard card, SpriteFont font)
                : base(card, new Vector2(54, 960), new Vector2(140, 960), font, 1.1f, Color.White)
            {
                Text.Font = font;
                Text.Rotation = MathHelper.ToRadians(-90);
                NormalText = Text;
            }
        }

        /// <summary>
        /// One clock serves the whole test, so the time of successive Draw calls adds up.
        /// </summary>
        private readonly GameClock _clock = new GameClock();

        /// <summary>
        /// Advances the clock and draws the renderer into the game's sprite batch over its menu.
        /// </summary>
        private void Draw(TestGame game, ScoreCardRenderer renderer, List<string> written, float seconds)
        {
            // Only this frame's texts stay in the list.
            written.Clear();
            _clock.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds)));
            // The renderer draws between the manager's SpriteBatchBegin and SpriteBatchEnd, over
            // the screen now on top.
            game.Manager.SpriteBatchBegin();
            renderer.Draw(game.Manager.SpriteBatch, _clock, game.Top);
            game.Manager.SpriteBatchEnd();
        }

        private static SpriteFont Font(TestGame game)
        {
            game.Step(1);
            return game.Content.Load<SpriteFont>(StyleSheet.SmallFontResource);
        }

        [Fact]
        public void ClearsShowTheirBannerForItsTimeThenTheCombo()
        {
            using var game = TestGame.Start();
            var card = new ScoreCard(true, true);
            var renderer = new BannerRenderer(card, Font(game));
            var written = renderer.Banner.Written;

            // Two cleared lines show "DOUBLE!" on the next frame.
            card.CalculateScore(2);
            Draw(game, renderer, written, 0.1f);
            Assert.Equal(new[] {"DOUBLE!"}, written);

            // A second clear right after replaces the banner with "TRIPLE!".
            card.CalculateScore(3);
            Draw(game, renderer, written, 0.1f);
            Assert.Equal(new[] {"TRIPLE!"}, written);

            // 1.5 more seconds end the banner, and the two clears in a row then show as a combo of
            // 2.
            Draw(game, renderer, written, 1.5f);
            Assert.Equal(new[] {"Combo: 2!"}, written);
        }

        [Fact]
        public void TheUpperHumansBannerIsWrittenBackwardsForTheFlip()
        {
            using var game = TestGame.Start();
            // With false as the second argument, the four-line banner is recorded reversed
            // character by character, so it reads right once drawn flipped.
            var card = new ScoreCard(true, false);
            var renderer = new BannerRenderer(card, Font(game));

            card.CalculateScore(4);
            Draw(game, renderer, renderer.Banner.Written, 0.1f);
            Assert.Equal(new[] {"!ELPURDAUQ"}, renderer.Banner.Written);
        }

        [Fact]
        public void CombinedCardShowsItsScoreAndComboUntilBothCombosEnd()
        {
            using var game = TestGame.Start();
            var card = new ScoreCard(false, true);
            var renderer = new CombinedRenderer(card, Font(game));
            var written = renderer.Text.Written;

            // One line, none, then one more give 300 points in all and a combo of 2, so the call
            // with no lines does not break the combo.
            card.CalculateScore(1);
            card.CalculateScore(0);
            card.CalculateScore(1);
            Draw(game, renderer, written, 0.1f);
            Assert.Equal(new[] {"Combined Score:", "300", "Combo: 2!"}, written);

            // Resetting the combined multiplier drops the combo line but keeps the score.
            card.ResetCombinedMultiplier(0, 0);
            Draw(game, renderer, written, 0.1f);
            Assert.Equal(new[] {"Combined Score:", "300"}, written);
        }
    }
}
