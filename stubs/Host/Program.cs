// Stands in for Android, which starts the app: the application first, then the main-launcher activity.
#region

using System;
using Android.Runtime;
using Opposites.Android;

#endregion

namespace AndroidHost
{
    public static class Program
    {
        public static void Main()
        {
            var application = new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
            application.OnCreate();

            // Activity1.OnCreate runs the game until its window closes, so OnResume comes after that.
            var activity = new Activity1();
            activity.PerformCreate(null);
            activity.PerformResume();
        }
    }
}
