/*
 * Names the four directions that input queries ask about.
 */
namespace OppositesLib
{
    public enum EDirection
    {
        Up,
        Down,
        Left,
        Right
    }
}
