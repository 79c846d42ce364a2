/*
 * Adapts a ControllerWrapper to IOppositesInput. Rotation and fast drop come from fixed
 * keystrokes, and each of the four directions maps to one keystroke. Pressed checks use the
 * one-argument CheckKeystroke and held checks the three-argument form.
 */
#region

using HadoukInput;

#endregion

namespace OppositesLib
{
    public class OppositesController : ControllerWrapper, IOppositesInput
    {
        #region Properties

        public bool CounterClockwise
        {
            get { return CheckKeystroke(EKeystroke.B); }
        }

        public bool Clockwise
        {
            get { return CheckKeystroke(EKeystroke.X); }
        }

        public bool FastDrop
        {
            get { return CheckKeystroke(EKeystroke.LShoulder); }
        }

        #endregion

        #region Constructor

        public OppositesController(Microsoft.Xna.Framework.PlayerIndex? eGamePadIndex)
            : base(eGamePadIndex, false)
        {
            // The player index, which may be null, is passed straight to the base. Thumbstick
            // input uses a radial dead zone.
            Thumbsticks.ThumbstickScrubbing = DeadZoneType.Radial;
        }

        #endregion

        #region Public Methods

        public bool CheckDirectionPressed(EDirection myDirection)
        {
            switch (myDirection)
            {
                case EDirection.Down:
                    return CheckKeystroke(EKeystroke.Down);
                case EDirection.Up:
                    return CheckKeystroke(EKeystroke.Up);
                case EDirection.Left:
                    // Left and Right are read as the wrapper's Back and Forward keystrokes.
                    return CheckKeystroke(EKeystroke.Back);
                case EDirection.Right:
                    return CheckKeystroke(EKeystroke.Forward);
                default:
                    return false;
            }
        }

        public bool CheckDirectionHeld(EDirection myDirection)
        {
            switch (myDirection)
            {
                case EDirection.Down:
                    // Each held check passes false and a (1, 0) vector as its extra arguments. Any
                    // value outside the four directions returns false.
                    return CheckKeystroke(EKeystroke.Down, false, new Microsoft.Xna.Framework.Vector2(1, 0));
                case EDirection.Up:
                    return CheckKeystroke(EKeystroke.Up, false, new Microsoft.Xna.Framework.Vector2(1, 0));
                case EDirection.Left:
                    return CheckKeystroke(EKeystroke.Back, false, new Microsoft.Xna.Framework.Vector2(1, 0));
                case EDirection.Right:
                    return CheckKeystroke(EKeystroke.Forward, false, new Microsoft.Xna.Framework.Vector2(1, 0));
                default:
                    return false;
            }
        }

        #endregion
    }
}
