/*
 * Shows one large letter in a 150x180 layout and keeps that letter only as the label's text, which
 * CurrentInitial reads and writes. NextLetter and the tap path in HandleInput both change the
 * letter through CurrentInitial, so the label is the single place it lives.
 */
using FontBuddyLib;

using GameTimer;

using HadoukInput;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MenuBuddy;

namespace Opposites
{
    /// <summary>
    /// One letter of a player's initials. A human steps the letter from A to Z, wrapping, by
    /// tapping it; the AI steps it through NextLetter. Once finished the letter no longer changes.
    /// </summary>
    public class InitialControl : RelativeLayout
    {
        private bool IsAI { get; set; }

        private bool IsFinished { get; set; }

        private Label Letter { get; set; }

        public char CurrentInitial
        {
            // The label's text is only set here and in the constructor, each time to one
            // character, so index 0 is the whole initial.
            get { return Letter.Text[0]; }
            set { Letter.Text = value.ToString(); }
        }

        public InitialControl(char initial, bool flipped, TransitionWipeType wipeType, IScreen screen, bool isAI, bool playerOne)
        {
            IsAI = isAI;
            Size = new Vector2(150, 180);
            TransitionObject = new WipeTransitionObject(wipeType);

            var font = new FontBuddy
            {
                Font = screen.Content.Load<SpriteFont>(StyleSheet.LargeFontResource),
            };
            if (flipped)
            {
                font.SpriteEffects = SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically;
            }
            Letter = new Label(initial.ToString(), font)
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                Highlightable = false,
            };
            AddItem(Letter);
        }

        public void NextLetter()
        {
            // Any character at or past 'Z' wraps to 'A', and any other steps up by one, e.g. 'C'
            // becomes 'D'. A starting initial below 'A' is stepped up one at a time, not clamped.
            CurrentInitial = CurrentInitial >= 'Z' ? 'A' : (char)(CurrentInitial + 1);
        }

        public void SetFinished()
        {
            IsFinished = true;
        }

        public void HandleInput(InputState input, GameClock time)
        {
            // Exists is true when any press this frame falls inside the control's rectangle, so
            // several presses inside it still step the letter only once.
            if (!IsAI && !IsFinished && input.Presses.Exists(Rect.Contains))
            {
                NextLetter();
            }
        }
    }
}
