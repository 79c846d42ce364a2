// Stand-in for Android's Android.Views: the window, its decor view and the system UI flags.
#region

using System;

#endregion

namespace Android.Views
{
    public class View
    {
        public StatusBarVisibility SystemUiVisibility { get; set; }
    }

    public class Window
    {
        public View DecorView { get; } = new View();
    }

    [Flags]
    public enum SystemUiFlags
    {
        HideNavigation = 0x2,
        Fullscreen = 0x4,
        LayoutStable = 0x100,
        LayoutHideNavigation = 0x200,
        LayoutFullscreen = 0x400,
        ImmersiveSticky = 0x1000
    }

    [Flags]
    public enum StatusBarVisibility
    {
        Visible = 0
    }
}
