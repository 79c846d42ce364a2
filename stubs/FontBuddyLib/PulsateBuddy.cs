// Stand-in for FontBuddyLib's PulsateBuddy: shadowed text that gently grows and shrinks.
#region

using System;
using GameTimer;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace FontBuddyLib
{
    public class PulsateBuddy : ShadowTextBuddy
    {
        /// <summary>
        /// Radians of the pulse per second, and how far the scale swings from 1.
        /// </summary>
        public float PulsateSpeed { get; set; } = 4f;
        public float PulsateSize { get; set; } = 0.05f;

        public override float Write(string text, Vector2 position, Justify justification, float scale, Color color,
            SpriteBatch spriteBatch, GameClock time)
        {
            var pulse = 1f + PulsateSize*(float) Math.Sin(time.CurrentTime*PulsateSpeed);
            return base.Write(text, position, justification, scale*pulse, color, spriteBatch, time);
        }
    }
}
