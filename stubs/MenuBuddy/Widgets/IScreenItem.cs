// Stand-in for the MenuBuddy library's widget interfaces and alignments.
#region

using System;
using InputHelper;
using Microsoft.Xna.Framework;

#endregion

namespace MenuBuddy
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right
    }

    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom
    }

    /// <summary>
    /// How a StackLayout lines its items up: top to bottom, or left to right (Horizontal, Left) or
    /// right to left (Right).
    /// </summary>
    public enum StackAlignment
    {
        Vertical,
        Horizontal,
        Left,
        Right
    }

    public interface IScreenItem
    {
        /// <summary>
        /// The point the item is aligned on: with Horizontal Right, for one, Position.X is its
        /// right edge. A layout sets its items' positions.
        /// </summary>
        Point Position { get; set; }

        Vector2 Size { get; }
        HorizontalAlignment Horizontal { get; set; }
        VerticalAlignment Vertical { get; set; }

        /// <summary>
        /// Where the item is, from Position, Size and the alignments.
        /// </summary>
        Rectangle Rect { get; }

        /// <summary>
        /// How the item slides in and out with its screen; an item without one takes its layout's.
        /// </summary>
        WipeTransitionObject TransitionObject { get; set; }

        /// <summary>
        /// Whether the item shows when a held pointer is on it.
        /// </summary>
        bool Highlightable { get; set; }

        void Update(IScreen screen, GameTime gameTime);

        /// <summary>
        /// Draws into the screen manager's begun sprite batch.
        /// </summary>
        void Draw(IScreen screen, GameTime gameTime);
    }

    public interface ILayout : IScreenItem
    {
        void AddItem(IScreenItem item);
        void RemoveItem(IScreenItem item);
    }

    public interface IButton : IScreenItem
    {
        /// <summary>
        /// Raised when a pointer press lands on the button while its screen has focus.
        /// </summary>
        event EventHandler<ClickEventArgs> OnClick;

        /// <summary>
        /// True for the update in which a press landed on the button.
        /// </summary>
        bool WasTapped { get; }

        /// <summary>
        /// True while a held pointer is on the button.
        /// </summary>
        bool IsTapHeld { get; }

        /// <summary>
        /// A quiet button plays no click sound.
        /// </summary>
        bool IsQuiet { get; set; }

        new Vector2 Size { get; set; }
    }
}
