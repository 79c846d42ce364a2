/*
 * Sound cues named for gameplay events such as rotating, clearing and dropping.
 */
namespace OppositesLib
{
    public enum EGameSound
    {
        rotate,
        sideways,
        combo,
        line_clear,
        hard_drop,
        place,
        tetris
    }
}
