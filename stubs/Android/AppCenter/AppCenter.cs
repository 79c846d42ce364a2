// Stand-in for Microsoft.AppCenter's AppCenter: starts the App Center services.
#region

using System;

#endregion

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        /// <summary>
        /// The services report to App Center's server; there is none here, so starting them sends nothing.
        /// </summary>
        public static void Start(string appSecret, params Type[] services)
        {
        }
    }
}
