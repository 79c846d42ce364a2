// Stand-in for the MenuBuddy library's widget base: position, size, alignment and highlight.
#region

using Microsoft.Xna.Framework;

#endregion

namespace MenuBuddy
{
    public abstract class ScreenItem : IScreenItem
    {
        public Point Position { get; set; }
        public virtual Vector2 Size { get; set; }
        public HorizontalAlignment Horizontal { get; set; }
        public VerticalAlignment Vertical { get; set; }
        public WipeTransitionObject TransitionObject { get; set; }
        public bool Highlightable { get; set; } = true;

        /// <summary>
        /// Highlightable, and a held pointer of its focused screen is on it.
        /// </summary>
        public bool IsHighlighted { get; private set; }

        public Rectangle Rect
        {
            get
            {
                var size = Size.ToPoint();
                var x = Position.X - (Horizontal == HorizontalAlignment.Center ? size.X/2 :
                    Horizontal == HorizontalAlignment.Right ? size.X : 0);
                var y = Position.Y - (Vertical == VerticalAlignment.Center ? size.Y/2 :
                    Vertical == VerticalAlignment.Bottom ? size.Y : 0);
                return new Rectangle(x, y, size.X, size.Y);
            }
        }

        public virtual void Update(IScreen screen, GameTime gameTime)
        {
            IsHighlighted = Highlightable && screen.HasFocus && screen.ScreenManager.Input.Held.Exists(Rect.Contains);
        }

        public abstract void Draw(IScreen screen, GameTime gameTime);

        /// <summary>
        /// The top left corner to draw at: Rect's, moved by the transition.
        /// </summary>
        protected Vector2 DrawPosition(IScreen screen)
        {
            var rect = Rect;
            return rect.Location.ToVector2() + (TransitionObject?.Offset(screen, rect) ?? Vector2.Zero);
        }
    }
}
