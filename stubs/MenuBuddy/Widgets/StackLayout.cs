// Stand-in for the MenuBuddy library's StackLayout: items one after another, sized to fit them.
#region

using System;
using Microsoft.Xna.Framework;

#endregion

namespace MenuBuddy
{
    public class StackLayout : Layout
    {
        public StackAlignment Alignment { get; }

        public StackLayout(StackAlignment alignment)
        {
            Alignment = alignment;
        }

        /// <summary>
        /// The items' sizes added up along the stack; across it, the largest.
        /// </summary>
        public override Vector2 Size
        {
            get
            {
                var size = Vector2.Zero;
                foreach (var item in Items)
                {
                    size = Alignment == StackAlignment.Vertical
                        ? new Vector2(Math.Max(size.X, item.Size.X), size.Y + item.Size.Y)
                        : new Vector2(size.X + item.Size.X, Math.Max(size.Y, item.Size.Y));
                }
                return size;
            }
        }

        /// <summary>
        /// Gives each item a slot the length of its size, and places it in the slot by its
        /// alignments.
        /// </summary>
        protected override void Arrange()
        {
            var rect = Rect;
            var x = Alignment == StackAlignment.Right ? rect.Right : rect.Left;
            var y = rect.Top;
            foreach (var item in Items)
            {
                var size = item.Size.ToPoint();
                if (Alignment == StackAlignment.Vertical)
                {
                    Place(item, new Rectangle(rect.Left, y, rect.Width, size.Y));
                    y += size.Y;
                }
                else if (Alignment == StackAlignment.Right)
                {
                    x -= size.X;
                    Place(item, new Rectangle(x, rect.Top, size.X, rect.Height));
                }
                else
                {
                    Place(item, new Rectangle(x, rect.Top, size.X, rect.Height));
                    x += size.X;
                }
            }
        }
    }
}
