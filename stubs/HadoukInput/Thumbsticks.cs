// Stand-in for the HadoukInput library's thumbstick handling: the dead zone scrubbed off a stick.
#region

using Microsoft.Xna.Framework;

#endregion

namespace HadoukInput
{
    public enum DeadZoneType
    {
        None,

        /// <summary>
        /// A stick closer to the centre than the dead zone reads as centred.
        /// </summary>
        Radial
    }

    public class Thumbsticks
    {
        public DeadZoneType ThumbstickScrubbing { get; set; }

        public float DeadZone { get; set; } = 0.25f;

        public Vector2 Scrub(Vector2 stick)
        {
            if (ThumbstickScrubbing == DeadZoneType.Radial && stick.Length() < DeadZone)
            {
                return Vector2.Zero;
            }
            return stick;
        }
    }
}
