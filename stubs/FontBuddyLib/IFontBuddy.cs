// Stand-in for the FontBuddyLib library: writes text with a SpriteFont.
#region

using GameTimer;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace FontBuddyLib
{
    public enum Justify
    {
        Left,
        Right,
        Center
    }

    public interface IFontBuddy
    {
        SpriteFont Font { get; set; }
        SpriteEffects SpriteEffects { get; set; }

        Vector2 MeasureString(string text);

        /// <summary>
        /// Draws the text at the position, lined up by the justification, and returns the x where
        /// the text ends.
        /// </summary>
        float Write(string text, Vector2 position, Justify justification, float scale, Color color,
            SpriteBatch spriteBatch, GameClock time);
    }
}
