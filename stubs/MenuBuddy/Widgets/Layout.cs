// Stand-in for the MenuBuddy library's layout base: a widget that places, updates and draws others.
#region

using System.Collections.Generic;
using Microsoft.Xna.Framework;

#endregion

namespace MenuBuddy
{
    public abstract class Layout : ScreenItem, ILayout
    {
        protected List<IScreenItem> Items { get; } = new List<IScreenItem>();

        public void AddItem(IScreenItem item)
        {
            Items.Add(item);
        }

        public void RemoveItem(IScreenItem item)
        {
            Items.Remove(item);
        }

        /// <summary>
        /// Sets the items' positions from this layout's Rect.
        /// </summary>
        protected abstract void Arrange();

        public override void Update(IScreen screen, GameTime gameTime)
        {
            base.Update(screen, gameTime);
            Arrange();
            foreach (var item in Items.ToArray())
            {
                item.Update(screen, gameTime);
            }
        }

        public override void Draw(IScreen screen, GameTime gameTime)
        {
            Arrange();
            foreach (var item in Items)
            {
                item.TransitionObject ??= TransitionObject;
                item.Draw(screen, gameTime);
            }
        }

        /// <summary>
        /// Puts the item inside the area at the side its own alignments name.
        /// </summary>
        protected static void Place(IScreenItem item, Rectangle area)
        {
            item.Position = new Point(
                item.Horizontal == HorizontalAlignment.Left ? area.Left :
                item.Horizontal == HorizontalAlignment.Center ? area.Center.X : area.Right,
                item.Vertical == VerticalAlignment.Top ? area.Top :
                item.Vertical == VerticalAlignment.Center ? area.Center.Y : area.Bottom);
        }
    }
}
