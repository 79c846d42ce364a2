// Stand-in for the MenuBuddy library's LoadingScreen: clears the stack, then brings in new screens.
#region

using FontBuddyLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using ResolutionBuddy;

#endregion

namespace MenuBuddy
{
    public class LoadingScreen : Screen
    {
        private readonly bool _loadingIsSlow;
        private readonly IScreen[] _screensToLoad;
        private readonly FontBuddy _font = new FontBuddy();

        private LoadingScreen(bool loadingIsSlow, IScreen[] screensToLoad) : base("LoadingScreen")
        {
            _loadingIsSlow = loadingIsSlow;
            _screensToLoad = screensToLoad;
            Transition.OnTime = 0f;
            Transition.OffTime = 0f;
        }

        /// <summary>
        /// Plays the sound from the game's content and exits every screen; once they are gone the
        /// given screens are added. A slow load shows "Loading..." meanwhile.
        /// </summary>
        public static void Load(ScreenManager screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer,
            string soundName, params IScreen[] screensToLoad)
        {
            screenManager.Game.Content.Load<SoundEffect>(soundName).Play();
            foreach (var screen in screenManager.GetScreens())
            {
                if (!screen.IsExiting)
                {
                    screen.ExitScreen();
                }
            }
            screenManager.AddScreen(new LoadingScreen(loadingIsSlow, screensToLoad), controllingPlayer);
        }

        public override void LoadContent()
        {
            base.LoadContent();
            _font.Font = StyleSheet.LoadFont(Content, FontSize.Medium);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            if (ScreenManager.GetScreens().Length == 1)
            {
                ScreenManager.RemoveScreen(this);
                ScreenManager.AddScreen(_screensToLoad, ControllingPlayer);
                ScreenManager.Game.ResetElapsedTime();
            }
        }

        public override void Draw(GameTime gameTime)
        {
            if (_loadingIsSlow)
            {
                ScreenManager.SpriteBatchBegin();
                _font.Write("Loading...", Resolution.ScreenArea.Center.ToVector2(), Justify.Center, 1f,
                    Transition.AlphaColor(Color.White), ScreenManager.SpriteBatch, Time);
                ScreenManager.SpriteBatchEnd();
            }
        }
    }
}
