// Stand-in for the GameTimer library's GameClock: a clock advanced from MonoGame's GameTime.
#region

using Microsoft.Xna.Framework;

#endregion

namespace GameTimer
{
    public class GameClock
    {
        /// <summary>
        /// Seconds this clock has run.
        /// </summary>
        public float CurrentTime { get; private set; }

        /// <summary>
        /// Seconds added by the last update.
        /// </summary>
        public float TimeDelta { get; private set; }

        public float GetCurrentTime()
        {
            return CurrentTime;
        }

        public void Update(GameTime gameTime)
        {
            TimeDelta = (float) gameTime.ElapsedGameTime.TotalSeconds;
            CurrentTime += TimeDelta;
        }
    }
}
