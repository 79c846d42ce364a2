/*
 * Clockwise quarter-turn rotations of a shape.
 */
namespace OppositesLib
{
    public enum EShapeOrientation
    {
        CW0,
        CW90,
        CW180,
        CW270,
        /// <summary>
        /// Value 4, the count of rotations above.
        /// </summary>
        NumOrientations
    }
}
