// Stand-in for the HadoukInput library's ControllerWrapper: one player's keystrokes from a gamepad
// and the keyboard.
#region

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

#endregion

namespace HadoukInput
{
    public class ControllerWrapper
    {
        /// <summary>
        /// A stick pushed further than this along an axis counts as that direction.
        /// </summary>
        private const float StickPress = 0.5f;

        private InputState _input;

        /// <summary>
        /// The gamepad read, or none when null; the keyboard is always read.
        /// </summary>
        public PlayerIndex? GamePadIndex { get; }

        /// <summary>
        /// The way the player faces: (1, 0) makes Forward the right and Back the left.
        /// </summary>
        public Vector2 Facing { get; }

        public Thumbsticks Thumbsticks { get; } = new Thumbsticks();

        /// <param name="facingLeft">true for a player facing left, whose Forward is the left</param>
        public ControllerWrapper(PlayerIndex? gamePadIndex, bool facingLeft)
        {
            GamePadIndex = gamePadIndex;
            Facing = new Vector2(facingLeft ? -1f : 1f, 0f);
        }

        public void Update(InputState inputState)
        {
            _input = inputState;
        }

        /// <summary>
        /// True when the keystroke was pressed this frame.
        /// </summary>
        public bool CheckKeystroke(EKeystroke keystroke)
        {
            return CheckKeystroke(keystroke, true, Facing);
        }

        /// <summary>
        /// True while the keystroke is held, or only on the frame it is pressed when freshPress is set;
        /// Forward and Back are read along the facing direction.
        /// </summary>
        public bool CheckKeystroke(EKeystroke keystroke, bool freshPress, Vector2 facing)
        {
            if (_input == null)
            {
                return false;
            }
            var pad = GamePadIndex.HasValue ? (int) GamePadIndex.Value : -1;
            var down = IsDown(keystroke, facing, _input.CurrentKeyboardState,
                pad < 0 ? default : _input.CurrentGamePadStates[pad]);
            return down && (!freshPress || !IsDown(keystroke, facing, _input.LastKeyboardState,
                pad < 0 ? default : _input.LastGamePadStates[pad]));
        }

        private bool IsDown(EKeystroke keystroke, Vector2 facing, KeyboardState keys, GamePadState pad)
        {
            var stick = Thumbsticks.Scrub(pad.ThumbSticks.Left);
            var right = keys.IsKeyDown(Keys.Right) || pad.DPad.Right == ButtonState.Pressed || stick.X > StickPress;
            var left = keys.IsKeyDown(Keys.Left) || pad.DPad.Left == ButtonState.Pressed || stick.X < -StickPress;
            switch (keystroke)
            {
                case EKeystroke.Up:
                    return keys.IsKeyDown(Keys.Up) || pad.DPad.Up == ButtonState.Pressed || stick.Y > StickPress;
                case EKeystroke.Down:
                    return keys.IsKeyDown(Keys.Down) || pad.DPad.Down == ButtonState.Pressed || stick.Y < -StickPress;
                case EKeystroke.Forward:
                    return facing.X < 0f ? left : right;
                case EKeystroke.Back:
                    return facing.X < 0f ? right : left;
                case EKeystroke.B:
                    return keys.IsKeyDown(Keys.Z) || pad.IsButtonDown(Buttons.B);
                case EKeystroke.X:
                    return keys.IsKeyDown(Keys.X) || pad.IsButtonDown(Buttons.X);
                default:
                    return keys.IsKeyDown(Keys.Space) || pad.IsButtonDown(Buttons.LeftShoulder);
            }
        }
    }
}
