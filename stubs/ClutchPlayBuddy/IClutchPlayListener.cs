// Stand-in for the ClutchPlayBuddy library's listener: the best play of a game, to offer for sharing.
namespace ClutchPlayBuddy
{
    public interface IClutchPlayListener
    {
        bool HasClutchPlay { get; }

        /// <summary>
        /// The best play's message, or null when there is none.
        /// </summary>
        string CurrentMessage { get; }

        void Reset();

        /// <summary>
        /// Keeps the play when its rank is higher than the best so far.
        /// </summary>
        void AddPlay(int rank, string message);
    }
}
