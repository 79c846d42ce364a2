/*
 * Main menu screen: a title banner with animated title text, a credit label in the bottom-right
 * corner, and a vertical stack of two buttons, each an image with a pulsing label on top. The
 * first button opens the player-count screen, and the second opens the high score table above an
 * AI game screen. While the menu is active, Update checks an input timer and starts an
 * attract-mode screen when it runs out. Every widget has a wipe transition, so the screen animates
 * in and out as one.
 */
using FontBuddyLib;
using InputHelper;
using MenuBuddy;
using OppositesLib;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Opposites
{
    public class MainMenuScreen : WidgetScreen, IMainMenu
    {
        #region Construction

        /// <summary>
        /// The menu leaves screens beneath it visible, but screens added on top of it can hide it,
        /// such as the player-count screen, which sets CoverOtherScreens.
        /// </summary>
        public MainMenuScreen()
            : base("Main Menu")
        {
            CoverOtherScreens = false;
            CoveredByOtherScreens = true;
        }

        #endregion

        #region Helper functions

        public override void LoadContent()
        {
            base.LoadContent();

            AddTitle();

            AddFennefenText();

            // The stack is centred on the title-safe centre horizontally and at 55% of the screen
            // height; on a screen 1280 high that is y = 704.
            StackLayout buttonLayout = new StackLayout(StackAlignment.Vertical)
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                Position = new Point(ResolutionBuddy.Resolution.TitleSafeArea.Center.X, (int)(ResolutionBuddy.Resolution.ScreenArea.Height * 0.55f)),
            };

            AddStartButton(buttonLayout);

            // A shim 0 wide and 32 high puts a vertical gap between the two buttons.
            buttonLayout.AddItem(new Shim(0, 32));

            AddHighScoresButton(buttonLayout);

            AddItem(buttonLayout);
        }

        private void AddStartButton(ILayout layout)
        {
            // The start label is drawn at scale 1.1 and the high scores label at 0.6; both use the
            // same background image.
            IButton button = CreateButton("Battle!", 1.1f);
            layout.AddItem(button);

            button.OnClick += new EventHandler<ClickEventArgs>(OnStartGame);
        }

        private void AddHighScoresButton(ILayout layout)
        {
            IButton button = CreateButton("High Scores", 0.6f);
            layout.AddItem(button);

            button.OnClick += new EventHandler<ClickEventArgs>(HighScoresButton_OnClick);
        }

        private void HighScoresButton_OnClick(object sender, ClickEventArgs e)
        {
            // Yeah here's a crazy hack to make the back button work:
            // Pull up the AI game screen, then high scores screen

            ScreenManager.AddScreen(new AIGameplayScreen(OppositesLib.GameSetup.Vertical), null);

            // The order matters: the table is added second, so it is the top screen over the AI
            // game.
            ScreenManager.AddScreen(new OppositesHighScoreTableScreen(true)
            {
                OtherButtonBackground = "BlueSquareButton"

            }, null);
        }

        /// <summary>
        /// Builds a button from the BlueButton image with a pulsing, shadowed label centred over
        /// it. The button's size comes from the image's rectangle, so the button matches the
        /// picture. The font is loaded through Content on each call.
        /// </summary>
        private IButton CreateButton(string text, float textScale)
        {
            SpriteFont buttonFont = Content.Load<SpriteFont>(StyleSheet.MediumFontResource);

            var labelBuddy = new PulsateBuddy()
            {
                Font = buttonFont,
                ShadowSize = 1f,
            };
            Label buttonText = new Label(text, labelBuddy, null)
            {
                Scale = textScale,
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                TransitionObject = new WipeTransitionObject(TransitionWipeType.HorzUpper, null),
            };

            Image buttonImage = new Image(Content.Load<Texture2D>("BlueButton"))
            {

                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                TransitionObject = new WipeTransitionObject(TransitionWipeType.HorzUpper, null),

                Highlightable = false,
                PulsateOnHighlight = false,
            };

            RelativeLayoutButton button = new RelativeLayoutButton()
            {
                TransitionObject = new WipeTransitionObject(TransitionWipeType.HorzUpper, null),
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                Size = buttonImage.Rect.Size.ToVector2(),
                Position = new Point(ResolutionBuddy.Resolution.TitleSafeArea.Center.X, (int)(ResolutionBuddy.Resolution.ScreenArea.Height * 0.65f)),
            };
            button.AddItem(buttonImage);
            button.AddItem(buttonText);

            return button;
        }

        private void AddFennefenText()
        {
            var labelBuddy = new FontBuddy()
            {
                Font = Content.Load<SpriteFont>(StyleSheet.SmallFontResource),
            };

            // Anchored by its bottom-right corner to the bottom-right corner of the title-safe
            // area, so the text extends up and to the left from that point.
            Label text = 
                new Label("@FennefenGames", Content, FontSize.Medium)
                {
                    Font = labelBuddy,
                    TransitionObject = new WipeTransitionObject(TransitionWipeType.VertLeft, null),
                    Position = new Point(ResolutionBuddy.Resolution.TitleSafeArea.Right, ResolutionBuddy.Resolution.TitleSafeArea.Bottom),
                    Horizontal = HorizontalAlignment.Right,
                    Vertical = VerticalAlignment.Bottom,
                    Scale = 0.9f,
                    Highlightable = false,
                };
            AddItem(text);
        }

        private void AddTitle()
        {
            // The title group is centred at 30% of the screen height, above the buttons at 55%.
            RelativeLayout titleLayout = new RelativeLayout()
            {
                Position = new Point(ResolutionBuddy.Resolution.ScreenArea.Center.X, (int)(ResolutionBuddy.Resolution.ScreenArea.Height * 0.3f)),
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                TransitionObject = new WipeTransitionObject(TransitionWipeType.VertUpper, null),
            };

            Image banner = new Image(Content.Load<Texture2D>("TitleBanner"))
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                TransitionObject = new WipeTransitionObject(TransitionWipeType.VertUpper, null),

                Highlightable = false,
                PulsateOnHighlight = false,
            };
            titleLayout.AddItem(banner);

            // A shadow offset of (-5, 3) puts the shadow 5 units left of the text and 3 units
            // below it in screen coordinates. SwapSpeed and SwapSweep tune the title's swapping
            // effect.
            var labelBuddy = new OppositeTextBuddy()
            {
                Font = Content.Load<SpriteFont>(StyleSheet.LargeFontResource),
                ShadowOffset = new Vector2(-5f, 3f),
                ShadowSize = 1.025f,
                SwapSpeed = 3f,
                SwapSweep = 0.02f,
            };
            Label title = new Label("Obversaries", Content, FontSize.Medium)
            {
                Font = labelBuddy,
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                Scale = 0.57f,
                TransitionObject = new WipeTransitionObject(TransitionWipeType.VertUpper, null),
                Highlightable = false,
            };
            // Wraps the title with 55 units of padding on the side set by the fourth argument and
            // none on the others, which moves the text off the banner's centre.
            PaddedLayout paddedTitle = new PaddedLayout(0, 0, 0, 55, title)
            {
                 Horizontal = HorizontalAlignment.Center,
                 Vertical = VerticalAlignment.Center,
                 TransitionObject = new WipeTransitionObject(TransitionWipeType.VertUpper, null),
            };
            titleLayout.AddItem(
                paddedTitle);

            // Done tweaking title junk

            AddItem(titleLayout);
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// The timer is restarted before the attract screen is added, so it fires once per timeout
        /// instead of on every frame after it expires.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if (!IsActive)
                return;

            // Check for AI game
            if (TimeSinceInput.RemainingTime <= 0)
            {
                TimeSinceInput.Start();
                ScreenManager.AddScreen(new AttractModeScreen(OppositesLib.GameSetup.Vertical), ControllingPlayer);
            }
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Passes null for the content manager; NumPlayersScreen hands that value straight to its
        /// base constructor.
        /// </summary>
        public void OnStartGame(object sender, ClickEventArgs e)
        {
            // Move on to number players
            ScreenManager.AddScreen(new NumPlayersScreen(null), null);
        }
        #endregion
    }
}
