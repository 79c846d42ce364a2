using ResolutionBuddy;

using MenuBuddy;

namespace Opposites
{
    public partial class NumPlayersScreen
    {
        /// <summary>
        /// The 1P button sits left of centre and the 2P button right of it.
        /// </summary>
        private void AddPlayerButtons()
        {
            AddPlayerButton((int)(Resolution.ScreenArea.Width * 0.3f), TransitionWipeType.LeftToRight, true).OnClick += One_OnClick;
            AddPlayerButton((int)(Resolution.ScreenArea.Width * 0.7f), TransitionWipeType.RightToLeft, false).OnClick += Two_OnClick;
        }
    }
}
