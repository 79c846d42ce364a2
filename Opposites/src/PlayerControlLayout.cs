using FontBuddyLib;

using GameTimer;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MenuBuddy;

using ResolutionBuddy;

namespace Opposites
{
    /// <summary>
    /// One player's on-screen buttons in a row across the title-safe area: move to their left,
    /// move to their right, rotate, and drop. Player one drops up and player two down; player
    /// two's row is turned 180° for a player facing the other way, so their left is the screen's
    /// right. A button the player has no use for stays null.
    /// </summary>
    public class PlayerControlLayout : StackLayout
    {
        private const int ButtonSize = 200;

        public IButton ClockwiseButton { get; private set; }
        public IButton UpButton { get; private set; }
        public IButton DownButton { get; private set; }
        public IButton LeftButton { get; private set; }
        public IButton RightButton { get; private set; }

        private bool IsPlayerOne { get; set; }

        private IScreen Screen { get; set; }

        public PlayerControlLayout(bool isPlayerOne, TransitionWipeType wipeType, IScreen screen)
            : base(isPlayerOne ? StackAlignment.Left : StackAlignment.Right)
        {
            IsPlayerOne = isPlayerOne;
            Screen = screen;
            TransitionObject = new WipeTransitionObject(wipeType);

            var gap = (Resolution.TitleSafeArea.Width - (4 * ButtonSize)) / 3;

            if (IsPlayerOne)
            {
                LeftButton = AddButton("<", 0);
                RightButton = AddButton(">", gap);
                ClockwiseButton = AddButton("Turn", gap);
                UpButton = AddButton("^", gap);
            }
            else
            {
                RightButton = AddButton("<", 0);
                LeftButton = AddButton(">", gap);
                ClockwiseButton = AddButton("Turn", gap);
                DownButton = AddButton("^", gap);
            }
        }

        private IButton AddButton(string text, int gap)
        {
            if (gap > 0)
            {
                AddItem(new Shim(gap, ButtonSize));
            }

            var font = new FontBuddy
            {
                Font = Screen.Content.Load<SpriteFont>(StyleSheet.MediumFontResource),
            };
            if (!IsPlayerOne)
            {
                font.SpriteEffects = SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically;
            }

            var button = new RelativeLayoutButton
            {
                Size = new Vector2(ButtonSize, ButtonSize),
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                IsQuiet = true,
            };
            button.AddItem(new Image(Screen.Content.Load<Texture2D>("BlueSquareButton"))
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                FillRect = true,
                Size = new Vector2(ButtonSize, ButtonSize),
                PulsateOnHighlight = false,
            });
            button.AddItem(new Label(text, font)
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                Highlightable = false,
            });
            AddItem(button);
            return button;
        }

        /// <summary>
        /// Once the game is over the buttons are taken away, so they neither show nor take taps.
        /// </summary>
        public void Update(bool enabled, GameClock time)
        {
            if (!enabled)
            {
                Items.Clear();
            }
        }
    }
}
