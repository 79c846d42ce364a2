// Stand-in for FontBuddyLib's ShadowTextBuddy: the text over a shadow.
#region

using GameTimer;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace FontBuddyLib
{
    public class ShadowTextBuddy : FontBuddy
    {
        /// <summary>
        /// Where the shadow sits from the text, in unscaled pixels.
        /// </summary>
        public Vector2 ShadowOffset { get; set; } = new Vector2(0f, 3f);

        /// <summary>
        /// The shadow's scale relative to the text's.
        /// </summary>
        public float ShadowSize { get; set; } = 1f;

        public Color ShadowColor { get; set; } = Color.Black;

        public override float Write(string text, Vector2 position, Justify justification, float scale, Color color,
            SpriteBatch spriteBatch, GameClock time)
        {
            return WriteWithShadow(text, position, justification, scale, color, color, spriteBatch);
        }

        /// <summary>
        /// Draws the shadow, faded with the alpha of the given colour, then the text in textColor.
        /// </summary>
        protected float WriteWithShadow(string text, Vector2 position, Justify justification, float scale, Color color,
            Color textColor, SpriteBatch spriteBatch)
        {
            DrawText(text, position + ShadowOffset*scale, justification, scale*ShadowSize,
                ShadowColor*(color.A/255f), spriteBatch);
            return DrawText(text, position, justification, scale, textColor, spriteBatch);
        }
    }
}
