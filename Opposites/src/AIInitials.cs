/*
 * Fills in a non-human player's three initials by stepping each slot one letter at a time until it
 * spells BOT, then marks the entry finished. One countdown timer paces every step. HandleInput
 * does nothing while the timer is running or paused, and the first step waits 1.10 s. Each letter
 * change then restarts the timer at 0.20 s, and each finished slot restarts it at 0.55 s. Every
 * letter change plays the loaded sound.
 */
using GameTimer;

using Microsoft.Xna.Framework.Audio;

namespace Opposites
{
    /**
     * This class handles the initials entry for the AI player.
     * Essentially just spells BOT, but activates any sound/visual effects used during that screen
     */
    internal class AIInitials : PlayerInitials
    {
        public SoundEffect LetterChange
        {
            get;
            private set;
        }

        public override string PlayerName => "BOT";

        private const float LetterDelay = 0.20f;
        private const float InitialDelay = 0.55f;

        /// <summary>
        /// Index of the slot being edited, from 0 to 2. A value of 3 means all three letters are
        /// done.
        /// </summary>
        private int InitialIndex;

        private CountdownTimer InputTimer
        {
            get;
            set;
        }

        public AIInitials(bool playerOne, EnterInitialsScreen screen, char[] startInitials, bool dontCare) : base(playerOne, screen, startInitials, dontCare, true)
        {
            InputTimer = new CountdownTimer();
            InputTimer.Start(1.10f);

            LetterChange = screen.Content.Load<SoundEffect>("SoundFx\\sideways");
        }

        public override void HandleInput(HadoukInput.InputState input, GameClock time)
        {
            InputTimer.Update(time);

            if (InputTimer.HasTimeRemaining || InputTimer.Paused)
            {
                return;
            }

            // This check runs only after the 0.55 s pause that follows the third slot, so the last
            // letter stays on screen briefly before the entry finishes.
            if (InitialIndex >= 3)
            {
                InputTimer.Stop();
                SetFinished();
                return;
            }

            var aiChar = 'B';

            switch (InitialIndex)
            {
                case 1:
                    aiChar = 'O';
                    break;

                case 2:
                    aiChar = 'T';
                    break;
            }

            var currentInitial = InitialControls[InitialIndex].CurrentInitial;

            // Each call makes one step. Example: a slot at 'A' reaches 'O' after 14 steps of 0.20
            // s, which is 2.8 s, before it moves on.
            if (currentInitial == aiChar)
            {
                NextInitial();
            }
            else
            {
                NextLetter();
            }
        }
        
        public virtual void NextLetter()
        {
            // The timer restarts before the early return, so even a call that changes nothing
            // still delays the next step.
            InputTimer.Start(LetterDelay);

            if (IsFinished || InitialIndex > 2)
            {
                return;
            }

            // Letters wrap from 'Z' back to 'A', so any starting letter eventually reaches its
            // target.
            if (InitialControls[InitialIndex].CurrentInitial >= 'Z')
            {
                InitialControls[InitialIndex].CurrentInitial = 'A';
            }
            else
            {
                InitialControls[InitialIndex].NextLetter();
            }

            LetterChange.Play();
        }

        public virtual void NextInitial()
        {
            InputTimer.Start(InitialDelay);
            InitialIndex++;
        }
    }
}
