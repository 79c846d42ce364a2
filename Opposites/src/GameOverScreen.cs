/*
 * Shows the end-of-game overlay that returns to the main menu, either when the player taps
 * anywhere after a short lockout or automatically after a countdown. LoadContent fetches the play
 * listener and ad manager services and starts three countdowns. Update advances them, offers a
 * share prompt once the share countdown expires if the listener reports a play, and navigates when
 * the auto-quit countdown runs out. Both exits go through NavigateToMainMenu, which shows an ad
 * picked by a counter shared across instances before loading the menu.
 */
using ClutchPlayBuddy;
using MenuBuddy;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using GameTimer;
using InputHelper;
using AdMobBuddy;

namespace Opposites
{
    internal class GameOverScreen : WidgetScreen
    {
        #region Fields
        /// <summary>
        /// Tap lockout: taps are ignored until this countdown's remaining time drops below zero.
        /// </summary>
        CountdownTimer _timer = new CountdownTimer();
        /// <summary>
        /// Only advanced while this screen is uncovered and focused, so time spent under another
        /// screen does not count toward the automatic return.
        /// </summary>
        CountdownTimer _autoQuit = new CountdownTimer();
        CountdownTimer _shareTimer = new CountdownTimer();
        private IAdManager _adManager;
        /// <summary>
        /// Static, so it carries across every game-over screen in the process. Starting at 3 makes
        /// the first navigation pick the rewarded video (3 % 3 == 0), then interstitials at 4 and
        /// 5, then rewarded again at 6.
        /// </summary>
        static int AdCounter = 3;
        #endregion

        #region Properties
        protected IClutchPlayListener Listener { get; set; }
        #endregion

        public GameOverScreen()
            : base("GameOverScreen")
        {
            Transition.OnTime = 1.75f;
            Transition.OffTime = 0.75f;

            CoverOtherScreens = true;
            CoveredByOtherScreens = true;
        }


        public override void LoadContent()
        {
            base.LoadContent();

            Listener = ScreenManager.Game.Services.GetService<IClutchPlayListener>();
            _adManager = ScreenManager.Game.Services.GetService<IAdManager>();

            _timer.Start(2.0f);
            _shareTimer.Start(2.5f);
            _autoQuit.Start(10.0f);

            // A tap anywhere on the screen quits to the menu.
            var tap = new RelativeLayoutButton()
            {
                Size = ResolutionBuddy.Resolution.ScreenArea.Size.ToVector2(),
                IsQuiet = true,
            };
            tap.OnClick += QuitGameMenuEntrySelection;
            AddItem(tap);
        }

        #region Update and Draw
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            _timer.Update(gameTime);
            _shareTimer.Update(gameTime);
            // Enters once the countdown reaches zero. The timer is stopped on entry, and the
            // branch also requires it to be unpaused.
            if (0.0f >= _shareTimer.RemainingTime && !_shareTimer.Paused)
            {
                _shareTimer.Stop();
                if (Listener.HasClutchPlay)
                {
                    ShareAsk();
                }
            }
            if (!coveredByOtherScreen && !otherScreenHasFocus)
            {
                _autoQuit.Update(gameTime);
                if (0.0f >= _autoQuit.RemainingTime && !_autoQuit.Paused)
                {
                    _autoQuit.Stop();

                    try
                    {
                        NavigateToMainMenu();
                    }
                    catch (System.Exception e)
                    {
                        ScreenManager.ErrorScreen(e);
                    }
                }
            }

            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
        }

        private void ShareAsk()
        {
            string desc = "Great job on that " + Listener.CurrentMessage + "! Would you like to share it with friends?";
            string message = "Check out the " + Listener.CurrentMessage + " I scored in #Obversaries! https://share.example/game";
            ScreenManager.AddScreen(new ShareMessageBox(desc, "Obversaries", message, "", Content));
        }

        private void NavigateToMainMenu()
        {
            // If an ad call throws, the counter is not incremented and the menu load is skipped.
            // Both callers catch the exception and show the error screen.
            if (AdCounter % 3 == 0)
            {
                _adManager.DisplayRewardedVideoAd();
            }
            else
            {
                _adManager.DisplayInterstitialAd();
            }

            AdCounter++;
            // Quit the game!
            LoadingScreen.Load(ScreenManager, true, null, "MenuSelect", ScreenManager.MainMenuStack());
        }

        void QuitGameMenuEntrySelection(object sender, ClickEventArgs e)
        {
            // Uses <=, so a tap at exactly zero remaining is still rejected; the tap acts only
            // after the timer has gone negative.
            if (0.0f <= _timer.RemainingTime)
            {
                return;
            }

            try
            {
                NavigateToMainMenu();
            }
            catch (System.Exception ex)
            {
                ScreenManager.ErrorScreen(ex);
            }
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatchBegin(SpriteSortMode.Deferred);
            FadeBackground();
            ScreenManager.SpriteBatchEnd();

            base.Draw(gameTime);
        }
        #endregion
    }
}
