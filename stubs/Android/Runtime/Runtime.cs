// Stand-in for Xamarin.Android's Android.Runtime: JNI handle ownership and the GeneratedEnum marker.
#region

using System;

#endregion

namespace Android.Runtime
{
    public enum JniHandleOwnership
    {
        DoNotTransfer = 0
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}
