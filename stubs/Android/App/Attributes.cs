// Stand-in for Android's ActivityAttribute and ApplicationAttribute: the manifest entries of an activity and of the application.
#region

using System;
using Android.Content.PM;

#endregion

namespace Android.App
{
    /// <summary>
    /// Nothing reads these values here, whereas the Xamarin.Android build writes them into the
    /// generated AndroidManifest.xml.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool AlwaysRetainTaskState { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute
    {
        public bool Debuggable { get; set; }
    }
}
