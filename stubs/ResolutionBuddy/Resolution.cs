// Stand-in for the ResolutionBuddy library: a fixed game area drawn scaled (letterboxed) into the window.
#region

using System;
using Microsoft.Xna.Framework;

#endregion

namespace ResolutionBuddy
{
    public static class Resolution
    {
        private static GraphicsDeviceManager _graphics;
        private static Point _virtualSize = new Point(1080, 1920);

        /// <summary>
        /// The whole game area, in game coordinates.
        /// </summary>
        public static Rectangle ScreenArea
        {
            get { return new Rectangle(0, 0, _virtualSize.X, _virtualSize.Y); }
        }

        /// <summary>
        /// The game area less a 5% margin on each side.
        /// </summary>
        public static Rectangle TitleSafeArea
        {
            get
            {
                var area = ScreenArea;
                area.Inflate(-area.Width/20, -area.Height/20);
                return area;
            }
        }

        /// <summary>
        /// Sets the game area and asks for a window of the given size.
        /// </summary>
        public static void Init(GraphicsDeviceManager graphics, Point virtualSize, Point windowSize)
        {
            _graphics = graphics;
            _virtualSize = virtualSize;
            graphics.PreferredBackBufferWidth = windowSize.X;
            graphics.PreferredBackBufferHeight = windowSize.Y;
        }

        /// <summary>
        /// Scales game coordinates into the window, keeping the aspect ratio and centring the
        /// game area between bars.
        /// </summary>
        public static Matrix TransformationMatrix()
        {
            if (_graphics == null)
            {
                return Matrix.Identity;
            }
            var parameters = _graphics.GraphicsDevice?.PresentationParameters;
            float width = parameters?.BackBufferWidth ?? _graphics.PreferredBackBufferWidth;
            float height = parameters?.BackBufferHeight ?? _graphics.PreferredBackBufferHeight;
            var scale = Math.Min(width/_virtualSize.X, height/_virtualSize.Y);
            return Matrix.CreateScale(scale, scale, 1f)*
                   Matrix.CreateTranslation((width - _virtualSize.X*scale)/2f, (height - _virtualSize.Y*scale)/2f, 0f);
        }

        /// <summary>
        /// Maps a window position (a mouse or touch point) back into game coordinates.
        /// </summary>
        public static Vector2 ScreenToGameCoord(Vector2 screenPosition)
        {
            return Vector2.Transform(screenPosition, Matrix.Invert(TransformationMatrix()));
        }
    }
}
