// Stand-in for the MenuBuddy library's RelativeLayoutButton: a RelativeLayout that takes taps.
#region

using System;
using InputHelper;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

#endregion

namespace MenuBuddy
{
    public class RelativeLayoutButton : RelativeLayout, IButton
    {
        public event EventHandler<ClickEventArgs> OnClick;

        public bool WasTapped { get; private set; }
        public bool IsTapHeld { get; private set; }
        public bool IsQuiet { get; set; }

        /// <summary>
        /// Reads its focused screen's pointer: a press on the button sets WasTapped, plays the
        /// click sound unless quiet and raises OnClick; a held pointer on it sets IsTapHeld.
        /// </summary>
        public override void Update(IScreen screen, GameTime gameTime)
        {
            var input = screen.HasFocus ? screen.ScreenManager.Input : null;
            var rect = Rect;
            var press = input?.Presses.FindIndex(rect.Contains) ?? -1;
            WasTapped = press >= 0;
            IsTapHeld = input != null && input.Held.Exists(rect.Contains);
            base.Update(screen, gameTime);
            if (WasTapped)
            {
                if (!IsQuiet)
                {
                    screen.Content.Load<SoundEffect>(StyleSheet.ClickedSoundResource).Play();
                }
                OnClick?.Invoke(this, new ClickEventArgs(input.Presses[press]));
            }
        }
    }
}
