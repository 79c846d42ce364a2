#region

using System.Collections.Generic;
using System.Linq;

#endregion

namespace OppositesLib
{
    /// <summary>
    /// Counts the cells a player dropped within a sliding window of seconds.
    /// </summary>
    public class DropsPerSecondCounter
    {
        private readonly Queue<KeyValuePair<float, int>> _drops = new Queue<KeyValuePair<float, int>>();

        private float WindowSeconds { get; set; }

        public DropsPerSecondCounter(float windowSeconds)
        {
            WindowSeconds = windowSeconds;
        }

        public void AddDrop(int count, float time)
        {
            _drops.Enqueue(new KeyValuePair<float, int>(time, count));
        }

        /// <summary>
        /// Forgets the drops older than the window, then averages the rest over the window.
        /// </summary>
        public float GetDropsPerSecond(float time)
        {
            while (_drops.Count > 0 && _drops.Peek().Key < time - WindowSeconds)
            {
                _drops.Dequeue();
            }
            return _drops.Sum(drop => drop.Value)/WindowSeconds;
        }
    }
}
