// Stand-in for the HadoukInput library's InputState: this frame's keyboard, gamepad and pointer.
#region

using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using ResolutionBuddy;

#endregion

namespace HadoukInput
{
    public class InputState
    {
        public const int MaxInputs = 4;

        private MouseState _lastMouseState;
        private readonly List<Vector2> _nextPresses = new List<Vector2>();
        private readonly List<Vector2> _nextHeld = new List<Vector2>();

        public KeyboardState CurrentKeyboardState { get; set; }
        public KeyboardState LastKeyboardState { get; set; }

        public GamePadState[] CurrentGamePadStates { get; } = new GamePadState[MaxInputs];
        public GamePadState[] LastGamePadStates { get; } = new GamePadState[MaxInputs];

        /// <summary>
        /// The game window whose mouse and touches are read; without one only injected pointers
        /// count.
        /// </summary>
        public GameWindow Window { get; set; }

        /// <summary>
        /// Game-coordinate positions of the mouse clicks and touches that began this frame.
        /// </summary>
        public List<Vector2> Presses { get; } = new List<Vector2>();

        /// <summary>
        /// Game-coordinate positions of every pointer down this frame, fresh presses included.
        /// </summary>
        public List<Vector2> Held { get; } = new List<Vector2>();

        /// <summary>
        /// Makes the next update report a fresh press at a game-coordinate position.
        /// </summary>
        public void InjectPress(Vector2 position)
        {
            _nextPresses.Add(position);
        }

        /// <summary>
        /// Makes the next update report a pointer held down at a game-coordinate position.
        /// </summary>
        public void InjectHeld(Vector2 position)
        {
            _nextHeld.Add(position);
        }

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
            UpdatePointer();
        }

        private void UpdatePointer()
        {
            Presses.Clear();
            Held.Clear();
            if (Window != null)
            {
                ReadDevices();
            }
            Presses.AddRange(_nextPresses);
            Held.AddRange(_nextPresses);
            Held.AddRange(_nextHeld);
            _nextPresses.Clear();
            _nextHeld.Clear();
        }

        private void ReadDevices()
        {
            var mouse = Mouse.GetState(Window);
            if (mouse.LeftButton == ButtonState.Pressed)
            {
                var position = Resolution.ScreenToGameCoord(mouse.Position.ToVector2());
                Held.Add(position);
                if (_lastMouseState.LeftButton == ButtonState.Released)
                {
                    Presses.Add(position);
                }
            }
            _lastMouseState = mouse;

            foreach (var touch in TouchPanel.GetState())
            {
                var position = Resolution.ScreenToGameCoord(touch.Position);
                if (touch.State == TouchLocationState.Pressed)
                {
                    Presses.Add(position);
                }
                if (touch.State == TouchLocationState.Pressed || touch.State == TouchLocationState.Moved)
                {
                    Held.Add(position);
                }
            }
        }
    }
}
