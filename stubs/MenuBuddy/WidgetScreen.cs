// Stand-in for the MenuBuddy library's WidgetScreen: a screen of widgets that take the pointer.
#region

using System.Collections.Generic;
using GameTimer;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using ResolutionBuddy;

#endregion

namespace MenuBuddy
{
    public class WidgetScreen : Screen
    {
        private readonly List<IScreenItem> _items = new List<IScreenItem>();

        public WidgetScreen(string name, ContentManager content = null) : base(name, content)
        {
        }

        /// <summary>
        /// Idle timer: 15 seconds, started in LoadContent, counting while the screen has focus and
        /// started again by any pointer or key.
        /// </summary>
        public CountdownTimer TimeSinceInput { get; } = new CountdownTimer();

        public override void LoadContent()
        {
            base.LoadContent();
            TimeSinceInput.Start(15f);
        }

        public void AddItem(IScreenItem item)
        {
            _items.Add(item);
        }

        public void RemoveItem(IScreenItem item)
        {
            _items.Remove(item);
        }

        /// <summary>
        /// A "Back" button in the top left corner that exits the screen.
        /// </summary>
        public IButton AddCancelButton()
        {
            var button = TextButton("Back", FontSize.Small);
            button.Position = Resolution.TitleSafeArea.Location;
            button.TransitionObject = new WipeTransitionObject(TransitionWipeType.TopToBottom);
            button.OnClick += (sender, e) => ExitScreen();
            AddItem(button);
            return button;
        }

        /// <summary>
        /// A button of a label on a filled panel, centred on its position.
        /// </summary>
        internal RelativeLayoutButton TextButton(string text, FontSize size)
        {
            var label = new Label(text, Content, size)
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                Highlightable = false
            };
            var button = new RelativeLayoutButton { Size = label.Size + new Vector2(48f, 24f) };
            button.AddItem(new Panel { Size = button.Size });
            button.AddItem(label);
            return button;
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            if (HasFocus)
            {
                var input = ScreenManager.Input;
                if (input.Held.Count > 0 || input.CurrentKeyboardState.GetPressedKeyCount() > 0)
                {
                    TimeSinceInput.Start();
                }
                TimeSinceInput.Update(gameTime);
            }
            foreach (var item in _items.ToArray())
            {
                item.Update(this, gameTime);
            }
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatchBegin();
            foreach (var item in _items)
            {
                item.Draw(this, gameTime);
            }
            ScreenManager.SpriteBatchEnd();
        }
    }
}
