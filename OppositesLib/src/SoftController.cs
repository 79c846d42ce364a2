/*
 * Feeds on-screen buttons through the same IOppositesInput that gamepads use. A tap counts as a
 * press and a held tap as a held direction. Only clockwise rotation is offered; counterclockwise
 * and fast drop always read false. Any button left null reads false, so any of them may be
 * omitted.
 */
#region

using HadoukInput;
using MenuBuddy;

#endregion

namespace OppositesLib
{
    public class SoftController : IOppositesInput
    {
        #region Ctr

        private IButton ClockwiseButton { get; set; }
        private IButton UpButton { get; set; }
        private IButton DownButton { get; set; }
        private IButton LeftButton { get; set; }
        private IButton RightButton { get; set; }

        public SoftController(IButton clockwise, IButton up, IButton down, IButton left, IButton right)
        {
            ClockwiseButton = clockwise;

            UpButton = up;
            DownButton = down;
            LeftButton = left;
            RightButton = right;
        }

        #endregion
        
        #region Properties

        public bool CounterClockwise
        {
            get { return false; }
        }

        public bool Clockwise
        {
            get
            {
                if (ClockwiseButton == null)
                {
                    return false;
                }
                // Rotation reads only WasTapped, not IsTapHeld.
                return ClockwiseButton.WasTapped;
            }
        }

        public bool FastDrop
        {
            get { return false; }
        }

        #endregion

        #region Public Methods

        public bool CheckDirectionPressed(EDirection myDirection)
        {
            switch (myDirection)
            {
                case EDirection.Down:
                    if (DownButton == null)
                    {
                        return false;
                    }
                    return DownButton.WasTapped;
                case EDirection.Up:
                    if (UpButton == null)
                    {
                        return false;
                    }
                    return UpButton.WasTapped;
                case EDirection.Left:
                    if (LeftButton == null)
                    {
                        return false;
                    }
                    return LeftButton.WasTapped;
                // The default branch serves Right and any other direction value, where the gamepad
                // controller returns false instead.
                default:
                    if (RightButton == null)
                    {
                        return false;
                    }
                    return RightButton.WasTapped;
            }
        }

        public bool CheckDirectionHeld(EDirection myDirection)
        {
            switch (myDirection)
            {
                case EDirection.Down:
                    if (DownButton == null)
                    {
                        return false;
                    }
                    // Held directions come from IsTapHeld, which HumanPlayer uses for soft drop
                    // and for repeating sideways moves.
                    return DownButton.IsTapHeld;
                case EDirection.Up:
                    if (UpButton == null)
                    {
                        return false;
                    }
                    return UpButton.IsTapHeld;
                case EDirection.Left:
                    if (LeftButton == null)
                    {
                        return false;
                    }
                    return LeftButton.IsTapHeld;
                default:
                    if (RightButton == null)
                    {
                        return false;
                    }
                    return RightButton.IsTapHeld;
            }
        }
        
        /// <summary>
        /// Nothing is read from inputState here; every answer comes from the button objects
        /// themselves.
        /// </summary>
        public void Update(InputState inputState)
        {
        }
        #endregion
    }
}
