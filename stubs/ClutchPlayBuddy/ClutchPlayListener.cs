// Stand-in for the ClutchPlayBuddy library's listener: keeps the best-ranked play since the last reset.
namespace ClutchPlayBuddy
{
    public class ClutchPlayListener : IClutchPlayListener
    {
        private int _rank;

        public bool HasClutchPlay
        {
            get { return CurrentMessage != null; }
        }

        public string CurrentMessage { get; private set; }

        public void Reset()
        {
            CurrentMessage = null;
        }

        public void AddPlay(int rank, string message)
        {
            if (!HasClutchPlay || rank > _rank)
            {
                _rank = rank;
                CurrentMessage = message;
            }
        }
    }
}
