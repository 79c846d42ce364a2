// Stand-in for Plugin.CurrentActivity's CrossCurrentActivity: tracks the app's current activity.
#region

using Android.App;

#endregion

namespace Plugin.CurrentActivity
{
    public class CrossCurrentActivity
    {
        public static CrossCurrentActivity Current { get; } = new CrossCurrentActivity();

        /// <summary>
        /// Nothing asks for the current activity here, so there is nothing to track.
        /// </summary>
        public void Init(Application application)
        {
        }
    }
}
