// Stand-in for the HadoukInput library's EKeystroke: the moves a controller reports.
namespace HadoukInput
{
    /// <summary>
    /// Forward and Back are the sideways directions seen from the way the player faces.
    /// </summary>
    public enum EKeystroke
    {
        Up,
        Down,
        Forward,
        Back,
        B,
        X,
        LShoulder
    }
}
