// Stand-in for MonoGame's Microsoft.Xna.Framework.AndroidGameActivity: the activity a game runs in (here the game opens its own window).
#region

using Android.App;

#endregion

namespace Microsoft.Xna.Framework
{
    public class AndroidGameActivity : Activity
    {
    }
}
