// Stand-in for the MenuBuddy library's PaddedLayout: one item with space around it.
#region

using Microsoft.Xna.Framework;

#endregion

namespace MenuBuddy
{
    public class PaddedLayout : Layout
    {
        private readonly int _left;
        private readonly int _right;
        private readonly int _top;
        private readonly int _bottom;

        public PaddedLayout(int left, int right, int top, int bottom, IScreenItem item)
        {
            _left = left;
            _right = right;
            _top = top;
            _bottom = bottom;
            AddItem(item);
        }

        public override Vector2 Size
        {
            get { return Items[0].Size + new Vector2(_left + _right, _top + _bottom); }
        }

        protected override void Arrange()
        {
            var rect = Rect;
            Place(Items[0], new Rectangle(rect.Left + _left, rect.Top + _top, rect.Width - _left - _right,
                rect.Height - _top - _bottom));
        }
    }
}
