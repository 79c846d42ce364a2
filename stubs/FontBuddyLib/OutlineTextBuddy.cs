// Stand-in for FontBuddyLib's OutlineTextBuddy: the text over an outline, turned by Rotation.
#region

using GameTimer;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace FontBuddyLib
{
    public class OutlineTextBuddy : FontBuddy
    {
        public Color OutlineColor { get; set; } = Color.Black;

        /// <summary>
        /// Pixels the outline reaches past the text.
        /// </summary>
        public float OutlineSize { get; set; } = 2f;

        public override float Write(string text, Vector2 position, Justify justification, float scale, Color color,
            SpriteBatch spriteBatch, GameClock time)
        {
            for (var x = -1; x <= 1; x++)
            {
                for (var y = -1; y <= 1; y++)
                {
                    DrawText(text, position + new Vector2(x, y)*OutlineSize, justification, scale, OutlineColor,
                        spriteBatch);
                }
            }
            return DrawText(text, position, justification, scale, color, spriteBatch);
        }
    }
}
