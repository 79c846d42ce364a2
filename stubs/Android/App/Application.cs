// Stand-in for Android's Android.App.Application: the one application object of the process.
#region

using System;
using Android.Runtime;

#endregion

namespace Android.App
{
    public class Application
    {
        /// <summary>
        /// The application the host made; activities hand it out as their ApplicationContext.
        /// </summary>
        internal static Application Current { get; private set; }

        public Application(IntPtr javaReference, JniHandleOwnership transfer)
        {
            Current = this;
        }

        public virtual void OnCreate()
        {
        }
    }
}
