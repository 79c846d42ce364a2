/*
 * Screen for choosing one or two players: a large title, 180-by-180 player buttons from
 * AddPlayerButton, and a cancel button. Each click handler gives LoadingScreen a blocking screen,
 * a single-player or multiplayer gameplay screen and a countdown screen, all in vertical setup.
 * Any exception goes to the screen manager's error screen.
 */
using System;
using FontBuddyLib;
using InputHelper;
using MenuBuddy;
using OppositesLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Opposites
{
    public partial class NumPlayersScreen : WidgetScreen
    {
        #region Construction

        /// <summary>
        /// content can be null, as when the main menu opens this screen, and is passed to the base
        /// unchanged. The screen both covers other screens and can be covered by them, and its off
        /// transition time is 0.75.
        /// </summary>
        public NumPlayersScreen(ContentManager content)
            : base("NumPlayersScreen", content)
        {
            CoveredByOtherScreens = true;
            CoverOtherScreens = true;
            Transition.OffTime = 0.75f;
        }

        #endregion

        #region Helper functions

        public override void LoadContent()
        {
            base.LoadContent();

            AddTitle();

            AddPlayerButtons();

            AddCancelButton();

        }

        private void AddTitle()
        {
            var textBuddy = new ShadowTextBuddy()
            {
                ShadowOffset = new Vector2(0, 4),
                ShadowSize = 1.03f,

                Font = Content.Load<SpriteFont>(StyleSheet.LargeFontResource),
            };
            Label title =
                new Label("Num Players:", Content, FontSize.Medium)
                {
                    Font = textBuddy,
                    Horizontal = HorizontalAlignment.Center,
                    Vertical = VerticalAlignment.Center,
                    Highlightable = false,
                    Position = new Point(ResolutionBuddy.Resolution.ScreenArea.Center.X, (int)(ResolutionBuddy.Resolution.ScreenArea.Height * 0.3f)),
                    TransitionObject = new WipeTransitionObject(TransitionWipeType.VertUpper),
                    Scale = 0.7f,
                };
            AddItem(title);
        }

        /// <summary>
        /// Places a square button at the given x and at the screen's vertical centre. The
        /// background image is stretched with FillRect to the same 180 by 180 size, and a pulsing
        /// red 1P or 2P image sits on top, chosen by onePlayer. The button is added to the screen
        /// and also returned; no click handler is set here, so the caller must attach one.
        /// </summary>
        private RelativeLayoutButton AddPlayerButton(int positionX, TransitionWipeType wipeType, bool onePlayer)
        {
            float width = 180;
            float height = 180;
            RelativeLayoutButton playerButton = new RelativeLayoutButton()
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                Size = new Vector2(width, height),
                Position = new Point(positionX, ResolutionBuddy.Resolution.ScreenArea.Center.Y),
                TransitionObject = new WipeTransitionObject(wipeType),

                IsQuiet = true,
            };

            Image image =
                new Image(Content.Load<Texture2D>("BlueSquareButton"))
                {
                    Horizontal = HorizontalAlignment.Center,
                    Vertical = VerticalAlignment.Center,
                    TransitionObject = new WipeTransitionObject(wipeType),

                    FillRect = true,
                    Size = new Vector2(width, height),
                };
            playerButton.AddItem(
                image);

            playerButton.AddItem(new Image(Content.Load<Texture2D>(onePlayer ? "red1P" : "red2P"))
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                TransitionObject = new WipeTransitionObject(wipeType),

                AlwaysPulsate = true,
            });

            AddItem(playerButton);

            return playerButton;
        }

        #endregion
        
        #region Handle Input

        void One_OnClick(object sender, ClickEventArgs e)
        {
            // The try covers building the three screens as well as the load call, so an exception
            // from any constructor also reaches the error screen.
            try
            {
                LoadingScreen.Load(ScreenManager, true, null, "MenuSelect",
                    new BlockScreen(),
                    new SingleGameplayScreen( OppositesLib.GameSetup.Vertical),
                    new CountDownScreen());
            }
            catch (Exception err)
            {
                ScreenManager.ErrorScreen(err);
            }
        }

        void Two_OnClick(object sender, ClickEventArgs e)
        {
            try
            {
                // The same sequence as One_OnClick, with a multiplayer gameplay screen in place of
                // the single-player one.
                LoadingScreen.Load(ScreenManager, true, null, "MenuSelect",
                    new BlockScreen(),
                    new MultiplayerGameplayScreen(OppositesLib.GameSetup.Vertical),
                    new CountDownScreen());
            }
            catch (Exception err)
            {
                ScreenManager.ErrorScreen(err);
            }
        }


        #endregion
    }
}
