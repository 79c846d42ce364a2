using ClutchPlayBuddy;

using HighScoreBuddy;

using MenuBuddy;

using Microsoft.Xna.Framework;

using MonogameScreenTools;

using Palantir.Analytics;

using ResolutionBuddy;

using ToastBuddyLib;

namespace Opposites
{
    /// <summary>
    /// The game that the Android activity creates and runs: a 1080x1920 portrait game area drawn
    /// into the window, the screen manager, and the services the screens read. The activity hands
    /// in IAdManager and IExternalStorageHelper.
    /// </summary>
    public class Game1 : Game
    {
        private readonly ScreenManager _screenManager;

        public Game1()
        {
            var graphics = new GraphicsDeviceManager(this);
            Resolution.Init(graphics, new Point(1080, 1920), new Point(540, 960));
            Content.RootDirectory = "Content";
            IsMouseVisible = true;

            _screenManager = new ScreenManager(this);
            Components.Add(_screenManager);

            var toast = new ToastBuddy(this, StyleSheet.SmallFontResource, Resolution.TransformationMatrix);
            Components.Add(toast);
            Services.AddService<IToastBuddy>(toast);

            Services.AddService<IHighScoreTable>(new HighScoreTable());
            Services.AddService<IClutchPlayListener>(new ClutchPlayListener());
            Services.AddService<IScreenGrabber>(new ScreenGrabber());
            Services.AddService<IAnalytics>(new GameAnalytics());
        }

        protected override void Initialize()
        {
            base.Initialize();

            ((GameAnalytics)Services.GetService<IAnalytics>()).LoadedApp();

            _screenManager.AddScreen(_screenManager.MainMenuStack());
        }
    }

    public static class MainMenuStackExtensions
    {
        /// <summary>
        /// The main menu over the drifting block background.
        /// </summary>
        public static IScreen[] MainMenuStack(this ScreenManager screenManager)
        {
            return new IScreen[] { new BlockScreen(), new MainMenuScreen() };
        }
    }
}
