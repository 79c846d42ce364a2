/*
 * Shows a 3, 2, 1 countdown over a faded background and closes itself when its 4-second timer runs
 * out. Only the final three seconds show a digit, so the first second is blank.
 */
using FontBuddyLib;

using GameTimer;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MenuBuddy;

using ResolutionBuddy;

namespace Opposites
{
    public class CountDownScreen : Screen
    {
        private FontBuddy GameFont = new FontBuddy();

        private CountdownTimer Timer = new CountdownTimer();

        public CountDownScreen() : base("CountDownScreen")
        {
            CoverOtherScreens = true;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            GameFont.LoadContent(Content, StyleSheet.LargeFontResource);

            Timer.Start(4f);
        }
        
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            Timer.Update(gameTime);

            // Exits as soon as the remaining time reaches zero or below.
            if (0 >= Timer.RemainingTime)
            {
                ExitScreen();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatchBegin();
            FadeBackground();

            if (Timer.RemainingTime < 3 && Timer.RemainingTime > 0)
            {
                var fontScale = 4.7f;
                // Adds one before truncating so the digit counts down from 3. Example: 2.4 s left
                // shows "3", and 0.3 s shows "1".
                var text = ((int)(Timer.RemainingTime + 1)).ToString();
                var textColor = Transition.AlphaColor(Color.White);

                var titlePosition = Resolution.TitleSafeArea.Center.ToVector2();
                // Moves the text up by half its scaled height so the digit is centred vertically
                // on the title-safe centre.
                titlePosition.Y -= GameFont.Font.MeasureString(text).Y * fontScale * 0.50f;
                GameFont.Write(text, titlePosition, FontBuddyLib.Justify.Center, fontScale, textColor, ScreenManager.SpriteBatch, Time);
            }

            ScreenManager.SpriteBatchEnd();
        }
    }
}
