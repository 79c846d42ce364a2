// Stand-in for the MenuBuddy library's DrawHelper: plain shapes in the screen manager's sprite batch.
#region

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace MenuBuddy
{
    public class DrawHelper
    {
        private readonly SpriteBatch _spriteBatch;
        private readonly Texture2D _pixel;

        public DrawHelper(GraphicsDevice graphicsDevice, SpriteBatch spriteBatch)
        {
            _spriteBatch = spriteBatch;
            _pixel = new Texture2D(graphicsDevice, 1, 1);
            _pixel.SetData(new[] { Color.White });
        }

        /// <summary>
        /// A filled rectangle; call inside a begun sprite batch.
        /// </summary>
        public void DrawRect(Color color, Rectangle rect)
        {
            _spriteBatch.Draw(_pixel, rect, color);
        }
    }
}
