// Stand-in for the MenuBuddy library's Image: a texture, at its own size or filling its rect.
#region

using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace MenuBuddy
{
    public class Image : ScreenItem
    {
        private readonly Texture2D _texture;

        /// <summary>
        /// Stretches the texture over Rect; otherwise it is drawn at its own size, centred on Rect.
        /// </summary>
        public bool FillRect { get; set; }

        public bool PulsateOnHighlight { get; set; } = true;
        public bool AlwaysPulsate { get; set; }

        /// <summary>
        /// Sized as the texture until Size is set.
        /// </summary>
        public Image(Texture2D texture)
        {
            _texture = texture;
            Size = new Vector2(texture.Width, texture.Height);
        }

        public override void Draw(IScreen screen, GameTime gameTime)
        {
            var size = FillRect ? Size : new Vector2(_texture.Width, _texture.Height);
            if (AlwaysPulsate || (PulsateOnHighlight && IsHighlighted))
            {
                size *= 1f + 0.05f*(float) Math.Sin(screen.Time.CurrentTime*4f);
            }
            var center = DrawPosition(screen) + Size/2f;
            screen.ScreenManager.SpriteBatch.Draw(_texture, new Rectangle((center - size/2f).ToPoint(), size.ToPoint()),
                screen.Transition.AlphaColor(Color.White));
        }
    }
}
