// Stand-in for the MenuBuddy library's ScreenManager: updates, draws and hands input to a stack of screens.
#region

using System;
using System.Collections.Generic;
using HadoukInput;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using ResolutionBuddy;

#endregion

namespace MenuBuddy
{
    public class ScreenManager : DrawableGameComponent
    {
        private readonly List<IScreen> _screens = new List<IScreen>();
        private bool _contentLoaded;

        public ScreenManager(Game game) : base(game)
        {
        }

        /// <summary>
        /// The input read at the start of each update, the game window's pointer included once
        /// the component is initialized.
        /// </summary>
        public InputState Input { get; } = new InputState();

        public override void Initialize()
        {
            Input.Window = Game.Window;
            base.Initialize();
        }

        public SpriteBatch SpriteBatch { get; private set; }
        public DrawHelper DrawHelper { get; private set; }

        /// <summary>
        /// The screens from the bottom of the stack to the top.
        /// </summary>
        public IScreen[] GetScreens()
        {
            return _screens.ToArray();
        }

        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            DrawHelper = new DrawHelper(GraphicsDevice, SpriteBatch);
            _contentLoaded = true;
            foreach (var screen in _screens)
            {
                screen.LoadContent();
            }
        }

        public void AddScreen(IScreen screen, PlayerIndex? controllingPlayer = null)
        {
            screen.ScreenManager = this;
            screen.ControllingPlayer = controllingPlayer;
            if (_contentLoaded)
            {
                screen.LoadContent();
            }
            _screens.Add(screen);
        }

        public void AddScreen(IScreen[] screens, PlayerIndex? controllingPlayer = null)
        {
            foreach (var screen in screens)
            {
                AddScreen(screen, controllingPlayer);
            }
        }

        public void RemoveScreen(IScreen screen)
        {
            if (_screens.Remove(screen) && _contentLoaded)
            {
                screen.UnloadContent();
            }
        }

        /// <summary>
        /// Exits every screen above the top screen of type T.
        /// </summary>
        public void PopToScreen<T>()
        {
            var index = _screens.FindLastIndex(screen => screen is T);
            foreach (var screen in _screens.GetRange(index + 1, _screens.Count - index - 1))
            {
                if (!screen.IsExiting)
                {
                    screen.ExitScreen();
                }
            }
        }

        /// <summary>
        /// Shows the error's text over the other screens until back or a tap closes it.
        /// </summary>
        public void ErrorScreen(Exception exception)
        {
            Console.Error.WriteLine(exception);
            AddScreen(new ErrorScreen(exception));
        }

        /// <summary>
        /// Reads the input, then updates the screens from the top down. The top screen that is not
        /// exiting has focus: it gets the back button (which quits on the main menu) and, as an
        /// IGameScreen, the input.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            Input.Update();
            var back = Input.CurrentKeyboardState.IsKeyDown(Keys.Escape) &&
                       !Input.LastKeyboardState.IsKeyDown(Keys.Escape);
            for (var i = 0; i < InputState.MaxInputs; i++)
            {
                back |= Input.CurrentGamePadStates[i].IsButtonDown(Buttons.Back) &&
                        !Input.LastGamePadStates[i].IsButtonDown(Buttons.Back);
            }

            var otherScreenHasFocus = false;
            var covered = false;
            var screens = _screens.ToArray();
            for (var i = screens.Length - 1; i >= 0; i--)
            {
                var screen = screens[i];
                var focused = !otherScreenHasFocus && !screen.IsExiting;
                screen.Update(gameTime, otherScreenHasFocus, covered && screen.CoveredByOtherScreens);
                otherScreenHasFocus |= focused;
                if (focused && !screen.IsExiting)
                {
                    if (back)
                    {
                        if (screen is IMainMenu)
                        {
                            Game.Exit();
                        }
                        else
                        {
                            screen.ExitScreen();
                        }
                    }
                    else if (screen is IGameScreen gameScreen)
                    {
                        gameScreen.HandleInput(Input);
                    }
                }
                covered |= screen.CoverOtherScreens && !screen.IsExiting;
            }
        }

        /// <summary>
        /// Clears the window and draws the screens that are not fully off, bottom first.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            foreach (var screen in _screens.ToArray())
            {
                if (screen.Transition.TransitionPosition < 1f)
                {
                    screen.Draw(gameTime);
                }
            }
        }

        /// <summary>
        /// Begins the sprite batch in game coordinates, scaled into the window.
        /// </summary>
        public void SpriteBatchBegin(SpriteSortMode sortMode = SpriteSortMode.Deferred)
        {
            SpriteBatchBegin(BlendState.AlphaBlend, sortMode);
        }

        public void SpriteBatchBegin(BlendState blendState, SpriteSortMode sortMode)
        {
            SpriteBatch.Begin(sortMode, blendState, null, null, null, null, Resolution.TransformationMatrix());
        }

        public void SpriteBatchEnd()
        {
            SpriteBatch.End();
        }
    }
}
