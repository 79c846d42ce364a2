// Stand-in for FontBuddyLib's RainbowTextBuddy: shadowed text whose colour runs round the colour wheel.
#region

using GameTimer;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace FontBuddyLib
{
    public class RainbowTextBuddy : ShadowTextBuddy
    {
        /// <summary>
        /// Sixths of the colour wheel passed per second.
        /// </summary>
        public float RainbowSpeed { get; set; } = 1f;

        /// <summary>
        /// Writes in the colour of the wheel at the clock's time, keeping the given colour's alpha.
        /// </summary>
        public override float Write(string text, Vector2 position, Justify justification, float scale, Color color,
            SpriteBatch spriteBatch, GameClock time)
        {
            var hue = time.CurrentTime*RainbowSpeed%6f;
            var rising = hue%1f;
            var falling = 1f - rising;
            var rgb = (int) hue switch
            {
                0 => new Vector3(1f, rising, 0f),
                1 => new Vector3(falling, 1f, 0f),
                2 => new Vector3(0f, 1f, rising),
                3 => new Vector3(0f, falling, 1f),
                4 => new Vector3(rising, 0f, 1f),
                _ => new Vector3(1f, 0f, falling)
            };
            return WriteWithShadow(text, position, justification, scale, color,
                new Color(rgb)*(color.A/255f), spriteBatch);
        }
    }
}
