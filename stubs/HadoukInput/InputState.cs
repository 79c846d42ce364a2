// Stand-in for the HadoukInput library's InputState: this frame's keyboard, gamepad and pointer.
#region

using Microsoft.Xna.Framework.Input;

#endregion

namespace HadoukInput
{
    public class InputState
    {
        public const int MaxInputs = 4;

        public KeyboardState CurrentKeyboardState { get; set; }
        public KeyboardState LastKeyboardState { get; set; }

        public GamePadState[] CurrentGamePadStates { get; } = new GamePadState[MaxInputs];
        public GamePadState[] LastGamePadStates { get; } = new GamePadState[MaxInputs];

        /// <summary>
        /// Moves this frame's states to last frame's and reads the devices again.
        /// </summary>
        public void Update()
        {
            LastKeyboardState = CurrentKeyboardState;
            CurrentKeyboardState = Keyboard.GetState();
            for (var i = 0; i < MaxInputs; i++)
            {
                LastGamePadStates[i] = CurrentGamePadStates[i];
                CurrentGamePadStates[i] = GamePad.GetState(i);
            }
        }
    }
}
