/*
 * Android entry point for the game: the application object sets the VM policy and starts the
 * current-activity plugin, then the launcher activity starts crash reporting, gives the storage
 * library the application context, builds the game, shows its view and registers ad and
 * external-storage services before running it. Immersive full-screen flags are applied on creation
 * and again on every resume, and permission results are passed to the permissions plugin.
 */
using System;

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using ExternalStorageBuddy;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;



namespace Opposites.Android
{
	/// <summary>
	/// A single-instance launch with a retained task brings back the running activity instead of
	/// starting a second copy, and the changes listed in ConfigurationChanges are handled by the
	/// activity instead of Android recreating it.
	/// </summary>
	[Activity (Label = "Obversaries"
	           , MainLauncher = true
	           , Icon = "@drawable/icon"
              , Theme = "@style/Theme.Splash"
        , AlwaysRetainTaskState = true
        , LaunchMode = LaunchMode.SingleInstance
        , ScreenOrientation = ScreenOrientation.SensorPortrait
		, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden | ConfigChanges.Keyboard | ConfigChanges.ScreenSize)]
	public class Activity1 : Microsoft.Xna.Framework.AndroidGameActivity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			HideNavBars();

			// Crash printing
			AppCenter.Start("YOUR_APPCENTER_APP_SECRET",
				typeof(Crashes));

			// Initialize the SimpleStorage
			PerpetualEngine.Storage.SimpleStorage.SetContext(ApplicationContext);


			var game = new Game1();
			// Get the GameView and pass it into our layout.
			var gameView = (global::Android.Views.View)game.Services.GetService(typeof(global::Android.Views.View));
			SetContentView(gameView);

			// AdMob
			game.Services.AddService<AdMobBuddy.IAdManager>(
				new AdMobBuddy.Android.AdMobAdapter(this,
					// Real-Live Android app ID
					"YOUR_ADMOB_APP_ID",

                    // Real interstitial banner (home)
                    "YOUR_ADMOB_HOME_INTERSTITIAL_ID",
                    // Real interstitial banner (play again)
                    "YOUR_ADMOB_PLAY_AGAIN_INTERSTITIAL_ID",

                    // Real video banner
                    ""
					)
				);

            // External storage
            game.Services.AddService<IExternalStorageHelper>(new ExternalStorageBuddy.Android.ExternalStorageHelper());

            // Both services are added before Run, so they are already present when game code looks
            // them up.
            game.Run();

        }


        protected override void OnResume()
        {
            base.OnResume();
			// The flags are set again on each resume, not only at creation, so the bars are hidden
			// again when the user returns to the app.
			HideNavBars();
		}

		private void HideNavBars()
		{
			// Hide the "nav" bar but be able to swipe from the top to make it appear
			int newOptions = 0;
			newOptions |= (int)global::Android.Views.SystemUiFlags.LayoutStable;
			newOptions |= (int)global::Android.Views.SystemUiFlags.LayoutHideNavigation;
			newOptions |= (int)global::Android.Views.SystemUiFlags.LayoutFullscreen;
			newOptions |= (int)global::Android.Views.SystemUiFlags.HideNavigation;
			newOptions |= (int)global::Android.Views.SystemUiFlags.Fullscreen;
			newOptions |= (int)global::Android.Views.SystemUiFlags.ImmersiveSticky;
			Window.DecorView.SystemUiVisibility = (global::Android.Views.StatusBarVisibility)newOptions;
		}

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] global::Android.Content.PM.Permission[] grantResults)
        {
            // Forwarding lets the permissions plugin complete the request it started under this
            // request code.
            Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }


    [global::Android.App.ApplicationAttribute(Debuggable = false)]

    public class MainApplication : global::Android.App.Application
    {
        public MainApplication(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
          : base(handle, transfer)
        {
        }

        public override void OnCreate()
        {
            // A VmPolicy built with no options turns on no detections or penalties, and it
            // replaces the earlier VM policy before base.OnCreate runs.
            StrictMode.SetVmPolicy(new StrictMode.VmPolicy.Builder().Build());

            base.OnCreate();


            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this);
        }
    }


}
