// Stand-in for Microsoft.AppCenter.Crashes: crash reporting, left here to the runtime, which prints an unhandled exception to the console.
namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}
