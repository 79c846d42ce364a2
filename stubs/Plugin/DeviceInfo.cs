// Stand-in for Plugin.DeviceInfo: what kind of device this is, read from this machine.
#region

using System;
using System.IO;

#endregion

namespace Plugin.DeviceInfo
{
    public enum Idiom
    {
        Unknown,
        Phone,
        Tablet,
        Desktop
    }

    public enum Platform
    {
        Unknown,
        Android,
        iOS,
        Windows,
        macOS,
        Linux
    }

    public class DeviceInfoImplementation
    {
        private const string VendorFile = "/sys/class/dmi/id/sys_vendor";

        public Idiom Idiom
        {
            // Every Android device counts as Phone and every other system as Desktop;
            // Plugin.DeviceInfo reports Tablet for tablets, which this stub never does.
            get { return OperatingSystem.IsAndroid() ? Idiom.Phone : Idiom.Desktop; }
        }

        public Platform Platform
        {
            get
            {
                return OperatingSystem.IsAndroid() ? Platform.Android
                    : OperatingSystem.IsIOS() ? Platform.iOS
                    : OperatingSystem.IsWindows() ? Platform.Windows
                    : OperatingSystem.IsMacOS() ? Platform.macOS
                    : OperatingSystem.IsLinux() ? Platform.Linux
                    : Platform.Unknown;
            }
        }

        /// <summary>
        /// The maker the firmware names, where Linux shows it, else "Unknown".
        /// </summary>
        public string Manufacturer
        {
            get { return File.Exists(VendorFile) ? File.ReadAllText(VendorFile).Trim() : "Unknown"; }
        }

        public string DeviceName
        {
            get { return Environment.MachineName; }
        }
    }

    public static class CrossDeviceInfo
    {
        public static DeviceInfoImplementation Current { get; } = new DeviceInfoImplementation();
    }
}
