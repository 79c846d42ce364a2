/*
 * Shows the two-AI demo game as an attract loop that can be left two ways: after 20 units of
 * screen time, or when a full-screen button with no sound is clicked. Both exits pop the screen
 * stack back to the main menu.
 */
using GameTimer;

using Microsoft.Xna.Framework;

using MenuBuddy;

using OppositesLib;


namespace Opposites
{
    public class AttractModeScreen : AIGameplayScreen
    {
        private const float HowLongToDisplayScreen = 20f;

        #region Initialization
        public AttractModeScreen(GameSetup gameSetup) : base("AttractModeScreen", gameSetup)
        {
            Transition.OnTime = 0.75f;
            Transition.OffTime = 0.75f;

            CoveredByOtherScreens = false;
            CoverOtherScreens = true;
        }
        public override void LoadContent()
        {
            base.LoadContent();

            // A tap anywhere on the demo leaves it.
            var tap = new RelativeLayoutButton()
            {
                Size = ResolutionBuddy.Resolution.ScreenArea.Size.ToVector2(),
                IsQuiet = true,
            };
            // The button covers the whole screen area, so a click anywhere counts as leaving the
            // demo.
            tap.OnClick += QuitGameMenuEntry_OnClick;
            AddItem(tap);
        }
        #endregion

        /// <summary>
        /// Event handler for when the the main menu is selected
        /// </summary>
        void QuitGameMenuEntry_OnClick(object sender, InputHelper.ClickEventArgs e)
        {
            ReturnToMainMenu();
        }


        #region Update and Draw
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if (!IsActive)
            {
                return;
            }

            // Checked only while the screen is active. The inherited restarts in Update do not
            // reset this clock, so the limit counts across restarted demo games.
            if (Time.CurrentTime >= HowLongToDisplayScreen)
            {
                ReturnToMainMenu();
            }
        }

        private void ReturnToMainMenu()
        {
            ScreenManager.PopToScreen<MainMenuScreen>();
        }
        #endregion
    }
}
