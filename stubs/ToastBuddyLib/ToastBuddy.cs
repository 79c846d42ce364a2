// Stand-in for the ToastBuddyLib library's ToastBuddy: a game component drawing each message for a
// few seconds, stacked up from low on the screen, fading out at the end.
#region

using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace ToastBuddyLib
{
    public class ToastBuddy : DrawableGameComponent, IToastBuddy
    {
        private const float ShowTime = 3f;
        private const float FadeTime = 0.5f;

        private class Toast
        {
            public string Text;
            public Color Color;
            public float TimeLeft = ShowTime;
        }

        private readonly string _fontResource;
        private readonly Func<Matrix> _transform;
        private readonly List<Toast> _toasts = new List<Toast>();
        private SpriteFont _font;
        private SpriteBatch _spriteBatch;

        /// <param name="fontResource">the font to load from the game's Content</param>
        /// <param name="transform">maps the game's coordinates to the window</param>
        public ToastBuddy(Game game, string fontResource, Func<Matrix> transform) : base(game)
        {
            _fontResource = fontResource;
            _transform = transform;
            DrawOrder = int.MaxValue;
        }

        public IReadOnlyList<string> Messages
        {
            get { return _toasts.ConvertAll(t => t.Text); }
        }

        public void ShowMessage(string message, Color color)
        {
            _toasts.Add(new Toast { Text = message, Color = color });
        }

        protected override void LoadContent()
        {
            _font = Game.Content.Load<SpriteFont>(_fontResource);
            _spriteBatch = new SpriteBatch(GraphicsDevice);
        }

        public override void Update(GameTime gameTime)
        {
            foreach (var toast in _toasts)
            {
                toast.TimeLeft -= (float) gameTime.ElapsedGameTime.TotalSeconds;
            }
            _toasts.RemoveAll(t => t.TimeLeft <= 0f);
        }

        public override void Draw(GameTime gameTime)
        {
            var transform = _transform();
            var view = GraphicsDevice.Viewport;
            var inverse = Matrix.Invert(transform);
            var position = Vector2.Transform(new Vector2(view.Width*0.5f, view.Height*0.8f), inverse);
            _spriteBatch.Begin(transformMatrix: transform);
            for (var i = _toasts.Count - 1; i >= 0; i--)
            {
                var size = _font.MeasureString(_toasts[i].Text);
                position.Y -= size.Y;
                var fade = MathHelper.Clamp(_toasts[i].TimeLeft/FadeTime, 0f, 1f);
                _spriteBatch.DrawString(_font, _toasts[i].Text, new Vector2(position.X - size.X*0.5f, position.Y),
                    _toasts[i].Color*fade);
            }
            _spriteBatch.End();
        }
    }
}
