// Stand-in for the GameTimer library's CountdownTimer: counts a length of seconds down, past zero
// into the negative, until it is stopped.
#region

using Microsoft.Xna.Framework;

#endregion

namespace GameTimer
{
    public class CountdownTimer
    {
        private float _length;
        private GameClock _clock;
        private float _lastTime;

        public float RemainingTime { get; private set; }

        public bool HasTimeRemaining
        {
            get { return RemainingTime > 0.0f; }
        }

        /// <summary>
        /// A stopped timer is paused with no time left until it is started again.
        /// </summary>
        public bool Paused { get; private set; }

        public void Start(float seconds)
        {
            _length = seconds;
            Start();
        }

        /// <summary>
        /// Starts again with the last length.
        /// </summary>
        public void Start()
        {
            RemainingTime = _length;
            Paused = false;
            _clock = null;
        }

        public void Stop()
        {
            RemainingTime = 0.0f;
            Paused = true;
        }

        /// <summary>
        /// Counts down by the time the clock moved since this timer last saw it, or by the clock's
        /// last step the first time after a start.
        /// </summary>
        public void Update(GameClock clock)
        {
            var delta = _clock == clock ? clock.CurrentTime - _lastTime : clock.TimeDelta;
            _clock = clock;
            _lastTime = clock.CurrentTime;
            CountDown(delta);
        }

        public void Update(GameTime gameTime)
        {
            CountDown((float) gameTime.ElapsedGameTime.TotalSeconds);
        }

        private void CountDown(float seconds)
        {
            if (!Paused)
            {
                RemainingTime -= seconds;
            }
        }
    }
}
