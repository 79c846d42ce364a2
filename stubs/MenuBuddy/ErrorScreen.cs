// Stand-in for the MenuBuddy library's error screen: an exception's message until back or a tap.
#region

using System;
using FontBuddyLib;
using Microsoft.Xna.Framework;
using ResolutionBuddy;

#endregion

namespace MenuBuddy
{
    internal class ErrorScreen : WidgetScreen
    {
        private readonly Exception _exception;

        public ErrorScreen(Exception exception) : base("ErrorScreen")
        {
            _exception = exception;
        }

        public override void LoadContent()
        {
            base.LoadContent();
            var font = new FontBuddy { Font = StyleSheet.LoadFont(Content, FontSize.Small) };
            AddItem(new Label(Label.Wrap("Error: " + _exception.Message, font, Resolution.TitleSafeArea.Width), font)
            {
                Position = Resolution.ScreenArea.Center,
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center
            });
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            if (HasFocus && ScreenManager.Input.Presses.Count > 0)
            {
                ExitScreen();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatchBegin();
            FadeBackground(Transition.Alpha*0.8f);
            ScreenManager.SpriteBatchEnd();
            base.Draw(gameTime);
        }
    }
}
