// Stand-in for ExternalStorageBuddy: the external storage service and its Android helper (nothing calls their members).
namespace ExternalStorageBuddy
{
    public interface IExternalStorageHelper
    {
    }

    namespace Android
    {
        public class ExternalStorageHelper : IExternalStorageHelper
        {
        }
    }
}
