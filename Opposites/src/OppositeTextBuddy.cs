using System;

using FontBuddyLib;

using GameTimer;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Opposites
{
    /// <summary>
    /// The title's text: each letter and its shadow trade black and white over time. SwapSpeed is
    /// how fast they trade, SwapSweep how far the trade lags per pixel along the text, so the swap
    /// runs along it as a wave.
    /// </summary>
    public class OppositeTextBuddy : FontBuddy
    {
        public Vector2 ShadowOffset { get; set; }

        public float ShadowSize { get; set; }

        public float SwapSpeed { get; set; }

        public float SwapSweep { get; set; }

        public override float Write(string text, Vector2 position, Justify justification, float scale, Color color,
            SpriteBatch spriteBatch, GameClock time)
        {
            var width = Font.MeasureString(text).X * scale;
            if (justification == Justify.Right)
            {
                position.X -= width;
            }
            else if (justification == Justify.Center)
            {
                position.X -= width * 0.5f;
            }

            var offset = 0f;
            foreach (var letter in text)
            {
                var character = letter.ToString();
                var swap = (float)(Math.Sin(time.CurrentTime * SwapSpeed - offset * SwapSweep) + 1.0) * 0.5f;
                var textColor = Color.Lerp(Color.Black, Color.White, swap) * (color.A / 255f);
                var shadowColor = Color.Lerp(Color.White, Color.Black, swap) * (color.A / 255f);
                var letterPosition = new Vector2(position.X + offset * scale, position.Y);

                spriteBatch.DrawString(Font, character, letterPosition + ShadowOffset, shadowColor, 0f, Vector2.Zero, scale * ShadowSize, SpriteEffects, 0f);
                spriteBatch.DrawString(Font, character, letterPosition, textColor, 0f, Vector2.Zero, scale, SpriteEffects, 0f);

                offset += Font.MeasureString(character).X;
            }

            return position.X + width;
        }
    }
}
