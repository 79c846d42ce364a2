// Stand-in for Plugin.Permissions: the device's permission service. This machine has no
// permission to give, so every permission is denied.
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

#endregion

namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        Unknown,
        Location
    }

    public enum PermissionStatus
    {
        Denied,
        Granted,
        Unknown
    }
}

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            return Task.FromResult(PermissionStatus.Denied);
        }

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            return Task.FromResult(permissions.Distinct().ToDictionary(p => p, p => PermissionStatus.Denied));
        }

        /// <summary>
        /// The Android activity hands the system's answers here; requests here are answered at once,
        /// so none wait for them.
        /// </summary>
        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Array grantResults)
        {
        }
    }

    public static class CrossPermissions
    {
        public static PermissionsImplementation Current
        {
            get { return PermissionsImplementation.Current; }
        }
    }
}
