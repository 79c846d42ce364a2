// Stand-in for Android's Android.App.Activity: one screen of the app, driven by the host.
#region

using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;

#endregion

namespace Android.App
{
    public class Activity
    {
        /// <summary>
        /// The application that the host made before this activity.
        /// </summary>
        public Application ApplicationContext => Application.Current;

        public Window Window { get; } = new Window();

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
        }

        /// <summary>
        /// The game draws in its own window here, so there is no Android view to show.
        /// </summary>
        public void SetContentView(View view)
        {
        }

        /// <summary>
        /// Called by the host, as Android calls the protected OnCreate.
        /// </summary>
        public void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Called by the host, as Android calls the protected OnResume.
        /// </summary>
        public void PerformResume()
        {
            OnResume();
        }
    }
}
