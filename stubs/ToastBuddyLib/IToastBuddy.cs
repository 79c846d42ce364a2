// Stand-in for the ToastBuddyLib library: short messages shown over the game.
#region

using Microsoft.Xna.Framework;

#endregion

namespace ToastBuddyLib
{
    public interface IToastBuddy
    {
        void ShowMessage(string message, Color color);
    }
}
