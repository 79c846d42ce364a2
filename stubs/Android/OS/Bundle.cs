// Stand-in for Android's Android.OS.Bundle: the saved state an activity is re-created from (none here).
namespace Android.OS
{
    public class Bundle
    {
    }
}
