// Stand-in for Android's Android.Content.PM enums: an activity's manifest values and a permission's grant result.
#region

using System;

#endregion

namespace Android.Content.PM
{
    public enum LaunchMode
    {
        SingleInstance = 3
    }

    public enum ScreenOrientation
    {
        SensorPortrait = 7
    }

    [Flags]
    public enum ConfigChanges
    {
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Orientation = 0x80,
        ScreenSize = 0x400
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }
}
