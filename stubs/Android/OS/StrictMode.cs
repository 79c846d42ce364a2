// Stand-in for Android's Android.OS.StrictMode: the policy of the VM's checks.
namespace Android.OS
{
    public static class StrictMode
    {
        /// <summary>
        /// Nothing checks the VM here, so a policy has nothing to turn on or off.
        /// </summary>
        public static void SetVmPolicy(VmPolicy policy)
        {
        }

        public sealed class VmPolicy
        {
            public sealed class Builder
            {
                public VmPolicy Build()
                {
                    return new VmPolicy();
                }
            }
        }
    }
}
