// Stand-in for the MonogameScreenTools library's screen grabber: keeps its switch, grabs no frames
// (nothing here reads them).
namespace MonogameScreenTools
{
    public interface IScreenGrabber
    {
        bool Enabled { get; set; }
    }

    public class ScreenGrabber : IScreenGrabber
    {
        public bool Enabled { get; set; }
    }
}
