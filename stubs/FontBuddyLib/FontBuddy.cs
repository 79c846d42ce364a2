// Stand-in for FontBuddyLib's FontBuddy: plain text in one colour.
#region

using GameTimer;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace FontBuddyLib
{
    public class FontBuddy : IFontBuddy
    {
        public SpriteFont Font { get; set; }
        public SpriteEffects SpriteEffects { get; set; }

        /// <summary>
        /// Radians the text is turned about its position.
        /// </summary>
        public float Rotation { get; set; }

        public void LoadContent(ContentManager content, string resourceName)
        {
            Font = content.Load<SpriteFont>(resourceName);
        }

        public Vector2 MeasureString(string text)
        {
            return Font.MeasureString(text);
        }

        public virtual float Write(string text, Vector2 position, Justify justification, float scale, Color color,
            SpriteBatch spriteBatch, GameClock time)
        {
            return DrawText(text, position, justification, scale, color, spriteBatch);
        }

        /// <summary>
        /// Moves the position left by the scaled width for right justification, or half of it for
        /// centred text, draws, and returns the x where the text ends.
        /// </summary>
        protected float DrawText(string text, Vector2 position, Justify justification, float scale, Color color,
            SpriteBatch spriteBatch)
        {
            var width = Font.MeasureString(text).X*scale;
            if (justification == Justify.Right)
            {
                position.X -= width;
            }
            else if (justification == Justify.Center)
            {
                position.X -= width*0.5f;
            }
            spriteBatch.DrawString(Font, text, position, color, Rotation, Vector2.Zero, scale, SpriteEffects, 0f);
            return position.X + width;
        }
    }
}
