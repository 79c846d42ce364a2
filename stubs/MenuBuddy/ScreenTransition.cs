// Stand-in for the MenuBuddy library's screen transition: how far a screen has come on or gone off.
#region

using Microsoft.Xna.Framework;

#endregion

namespace MenuBuddy
{
    public class ScreenTransition
    {
        /// <summary>
        /// Seconds the screen takes to come on and to go off.
        /// </summary>
        public float OnTime { get; set; } = 0.5f;
        public float OffTime { get; set; } = 0.5f;

        /// <summary>
        /// 1 when the screen is fully off, 0 when fully on.
        /// </summary>
        public float TransitionPosition { get; private set; } = 1f;

        public float Alpha
        {
            get { return 1f - TransitionPosition; }
        }

        /// <summary>
        /// The colour faded by Alpha.
        /// </summary>
        public Color AlphaColor(Color color)
        {
            return color*Alpha;
        }

        /// <summary>
        /// Moves toward off or on and returns whether the end is reached.
        /// </summary>
        public bool Update(GameTime gameTime, bool off)
        {
            var time = off ? OffTime : OnTime;
            var step = time > 0f ? (float) gameTime.ElapsedGameTime.TotalSeconds/time : 1f;
            TransitionPosition = MathHelper.Clamp(TransitionPosition + (off ? step : -step), 0f, 1f);
            return off ? TransitionPosition >= 1f : TransitionPosition <= 0f;
        }
    }
}
