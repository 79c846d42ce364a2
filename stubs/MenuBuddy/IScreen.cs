// Stand-in for the MenuBuddy library's screen interfaces: IScreen, IGameScreen and IMainMenu.
#region

using GameTimer;
using HadoukInput;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

#endregion

namespace MenuBuddy
{
    public interface IScreen
    {
        string Name { get; }
        ScreenManager ScreenManager { get; set; }
        ContentManager Content { get; }

        /// <summary>
        /// The screen's own clock, advanced by each update.
        /// </summary>
        GameClock Time { get; }

        ScreenTransition Transition { get; }
        PlayerIndex? ControllingPlayer { get; set; }

        /// <summary>
        /// Whether this screen covers the screens below it that can be covered.
        /// </summary>
        bool CoverOtherScreens { get; set; }

        bool CoveredByOtherScreens { get; set; }

        /// <summary>
        /// Not covered and not exiting.
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// The top screen that is not exiting: the one that gets the input.
        /// </summary>
        bool HasFocus { get; }

        bool IsExiting { get; }

        void LoadContent();
        void UnloadContent();
        void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen);
        void Draw(GameTime gameTime);

        /// <summary>
        /// Transitions the screen off, after which the screen manager removes it.
        /// </summary>
        void ExitScreen();
    }

    /// <summary>
    /// A screen that reads the input itself while it has focus.
    /// </summary>
    public interface IGameScreen
    {
        void HandleInput(InputState input);
    }

    /// <summary>
    /// Marks the main menu: the back button there quits the game.
    /// </summary>
    public interface IMainMenu
    {
    }
}
