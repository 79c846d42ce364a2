/*
 * Shared, settable tuning numbers: weights for rating a placement, drop and repeat delays, and
 * points for each count of cleared lines.
 */
namespace OppositesLib
{
    public static class TetrisValues
    {
        /// <summary>
        /// The negative weights make larger counts score lower, while the positive ones raise a
        /// score.
        /// </summary>
        public static float LinesClearedWeight { get; set; } = 2.2f;
        public static float CellsShadowedWeight { get; set; } = -5.5f;
        public static float HeightAddedWeight { get; set; } = -2.8f;
        public static float CenterFieldWeight { get; set; } = 0.1f;

        public static float DropDelay { get; set; } = 1f;
        public static float MinDropDelay { get; set; } = 0.049f;
        public static float DropDelayLevelIncrement { get; set; } = 0.1f;

        /// <summary>
        /// Each initial delay is four times its repeat delay (0.2 against 0.05).
        /// </summary>
        public static float InitialSoftDropDelay { get; set; } = 0.2f;
        public static float SoftDropDelay { get; set; } = 0.05f;
        public static float InitialScootDelay { get; set; } = 0.2f;
        public static float ScootDelay { get; set; } = 0.05f;

        /// <summary>
        /// These are plain fields, not properties; four lines give 800, eight times a single line.
        /// </summary>
        public static float OneLineScore = 100;
        public static float TwoLineScore = 300;
        public static float ThreeLineScore = 500;
        public static float FourLineScore = 800;
    }
}
