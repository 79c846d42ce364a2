// Stand-in for the MenuBuddy library's wipe transition: items slide in from off the screen.
#region

using Microsoft.Xna.Framework;
using ResolutionBuddy;

#endregion

namespace MenuBuddy
{
    /// <summary>
    /// The side an item comes in from. RightToLeft comes from the right, BottomToTop from the
    /// bottom and so on. HorzUpper slides items above the middle in from the left and the others
    /// from the right, HorzLower the other way round; VertUpper slides items above the middle in
    /// from the top and the others from the bottom; VertLeft slides items left of the middle in
    /// from the top and the others from the bottom.
    /// </summary>
    public enum TransitionWipeType
    {
        RightToLeft,
        LeftToRight,
        BottomToTop,
        TopToBottom,
        HorzUpper,
        HorzLower,
        VertLeft,
        VertUpper
    }

    public class WipeTransitionObject
    {
        public TransitionWipeType WipeType { get; set; }

        /// <summary>
        /// The screen whose transition moves the item; without one, the screen drawing it.
        /// </summary>
        public IScreen Screen { get; set; }

        public WipeTransitionObject(TransitionWipeType wipeType, IScreen screen = null)
        {
            WipeType = wipeType;
            Screen = screen;
        }

        /// <summary>
        /// How far the item at rect is moved off: a whole screen when its screen is fully off,
        /// nothing when fully on.
        /// </summary>
        public Vector2 Offset(IScreen screen, Rectangle rect)
        {
            var area = Resolution.ScreenArea;
            var position = (Screen ?? screen).Transition.TransitionPosition;
            var upper = rect.Center.Y < area.Center.Y;
            var left = rect.Center.X < area.Center.X;
            var x = area.Width*position;
            var y = area.Height*position;
            switch (WipeType)
            {
                case TransitionWipeType.RightToLeft:
                    return new Vector2(x, 0f);
                case TransitionWipeType.LeftToRight:
                    return new Vector2(-x, 0f);
                case TransitionWipeType.BottomToTop:
                    return new Vector2(0f, y);
                case TransitionWipeType.TopToBottom:
                    return new Vector2(0f, -y);
                case TransitionWipeType.HorzUpper:
                    return new Vector2(upper ? -x : x, 0f);
                case TransitionWipeType.HorzLower:
                    return new Vector2(upper ? x : -x, 0f);
                case TransitionWipeType.VertLeft:
                    return new Vector2(0f, left ? -y : y);
                default:
                    return new Vector2(0f, upper ? -y : y);
            }
        }
    }
}
