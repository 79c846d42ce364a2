// Stand-in for the MenuBuddy library's Screen: one screen of the screen manager's stack.
#region

using GameTimer;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using ResolutionBuddy;

#endregion

namespace MenuBuddy
{
    public class Screen : IScreen
    {
        private bool _ownsContent;
        private bool _covered;
        private bool _hasFocus;

        /// <summary>
        /// Without a content manager the screen makes its own in LoadContent and unloads it in
        /// UnloadContent.
        /// </summary>
        public Screen(string name, ContentManager content = null)
        {
            Name = name;
            Content = content;
        }

        public string Name { get; }
        public ScreenManager ScreenManager { get; set; }
        public ContentManager Content { get; private set; }
        public GameClock Time { get; } = new GameClock();
        public ScreenTransition Transition { get; } = new ScreenTransition();
        public PlayerIndex? ControllingPlayer { get; set; }
        public bool CoverOtherScreens { get; set; }
        public bool CoveredByOtherScreens { get; set; } = true;
        public bool IsExiting { get; private set; }

        public bool HasFocus
        {
            get { return _hasFocus && !IsExiting; }
        }

        public bool IsActive
        {
            get { return !_covered && !IsExiting; }
        }

        public virtual void LoadContent()
        {
            if (Content == null)
            {
                Content = new ContentManager(ScreenManager.Game.Services, ScreenManager.Game.Content.RootDirectory);
                _ownsContent = true;
            }
        }

        public virtual void UnloadContent()
        {
            if (_ownsContent)
            {
                Content.Unload();
            }
        }

        /// <summary>
        /// Advances the clock and the transition: off while exiting or covered, else on. An exiting
        /// screen that is fully off is removed.
        /// </summary>
        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            Time.Update(gameTime);
            _covered = coveredByOtherScreen;
            _hasFocus = !otherScreenHasFocus;
            if (Transition.Update(gameTime, IsExiting || coveredByOtherScreen) && IsExiting)
            {
                ScreenManager.RemoveScreen(this);
            }
        }

        public virtual void Draw(GameTime gameTime)
        {
        }

        public virtual void ExitScreen()
        {
            IsExiting = true;
        }

        /// <summary>
        /// Darkens everything drawn so far; call inside a begun sprite batch.
        /// </summary>
        public void FadeBackground()
        {
            FadeBackground(Transition.Alpha*0.5f);
        }

        public void FadeBackground(float alpha)
        {
            ScreenManager.DrawHelper.DrawRect(Color.Black*alpha, Resolution.ScreenArea);
        }
    }
}
