/*
 * Panel for one player's initials at the end of a game: a row of InitialControl letters, a message
 * label and, for a human player, an end button. The constructor builds it all at once and sets the
 * layout from three flags: player one or two, AI, and dontCare, which leaves out the letters and
 * shows only "Game Over". HandleInput passes input to each letter control, and PlayerName reads
 * their current letters back. SetFinished is called by the end button or from outside; it locks
 * the letters, removes the end button and plays a sound.
 */
using System;
using System.Collections.Generic;
using System.Text;
using FontBuddyLib;
using InputHelper;
using MenuBuddy;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace Opposites
{
    public class PlayerInitials : RelativeLayout
    {
        #region Properties

        protected char[] StartInitials { get; private set; }

        protected List<InitialControl> InitialControls { get; private set; }

        private bool IsPlayerOne { get; set; }

        private bool IsAI { get; set; }

        /// <summary>
        /// True only for a human second player. It right-aligns the letters, moves the message to
        /// the bottom, turns it 180 degrees by flipping both axes, and puts the end button on the
        /// left.
        /// </summary>
        private bool IsFlipped
        {
            get { return !IsAI && !IsPlayerOne; }
        }

        /// <summary>
        /// Save since we need to load Content from it
        /// </summary>
        private IScreen Screen { get; set; }

        public bool IsFinished { get; set; }

        /// <summary>
        /// Built on each read by joining each control's current initial in order, so controls
        /// showing A, B, C give "ABC". With dontCare no controls exist, so the loop adds nothing.
        /// </summary>
        public virtual string PlayerName
        {
            get
            {
                var sb = new StringBuilder();

                foreach (InitialControl ic in InitialControls)
                {
                    sb.Append(ic.CurrentInitial);
                }

                return sb.ToString();
            }
        }

        protected ShadowTextBuddy RegularFont { get; set; }

        protected RainbowTextBuddy RainbowFont { get; set; }

        private IButton EndButton { get; set; }

        // Sound play when Initials are finished
        protected SoundEffect InitialsDone { get; private set; }

        private Label Message { get; set; }

        #endregion

        #region Construction

        public PlayerInitials(bool playerOne, IScreen screen, char[] startInitials, bool dontCare, bool isAI)
        {
            // A null array falls back to three A's; the array's length sets how many letter
            // controls are made.
            StartInitials = startInitials ?? new char[] { 'A', 'A', 'A' };

            IsPlayerOne = playerOne;
            Screen = screen;
            IsFinished = false;
            IsAI = isAI;

            InitialControls = new List<InitialControl>();

            Horizontal = HorizontalAlignment.Center;
            Vertical = VerticalAlignment.Center;
            // The height is 32% of the title-safe height for an AI and 45% otherwise; with an area
            // 1000 high that is 320 or 450.
            Size = new Vector2(ResolutionBuddy.Resolution.TitleSafeArea.Width, ResolutionBuddy.Resolution.TitleSafeArea.Height * (isAI ? 0.32f : 0.45f));

            InitialsDone = screen.Content.Load<SoundEffect>("MenuSelect");

            // determine screen dive wipe type
            TransitionWipeType drop = IsPlayerOne ? TransitionWipeType.HorzUpper : TransitionWipeType.VertUpper;

            TransitionObject = new WipeTransitionObject(drop);
            
            if (!dontCare)
            {
                StackLayout lettersLayout = new StackLayout(IsFlipped ? StackAlignment.Right : StackAlignment.Left)
                {
                    Horizontal = HorizontalAlignment.Center,
                    Vertical = VerticalAlignment.Center,
                    TransitionObject = new WipeTransitionObject(drop),
                };

                foreach (char initial in StartInitials)
                {
                    var initialControl = new InitialControl(initial, IsFlipped, drop, Screen, isAI, playerOne) 
                    { 
                        Horizontal = HorizontalAlignment.Center, 
                        Vertical = VerticalAlignment.Center,
                    };
                    InitialControls.Add(initialControl);
                    lettersLayout.AddItem(initialControl);
                }

                // The wrapper is sized to the letter stack's rectangle, so the stack is centred in
                // the panel as a single block.
                RelativeLayout alignmentLayout = new RelativeLayout()
                {
                    Size = lettersLayout.Rect.Size.ToVector2(),
                    Horizontal = HorizontalAlignment.Center,
                    Vertical = VerticalAlignment.Center,
                    TransitionObject = new WipeTransitionObject(drop),
                };

                alignmentLayout.AddItem(lettersLayout);

                AddItem(alignmentLayout);
            }

            Message = new Label("Enter initials:", screen.Content, FontSize.Medium)
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = IsFlipped ? VerticalAlignment.Bottom : VerticalAlignment.Top,
                TransitionObject = new WipeTransitionObject(drop),

                Highlightable = false,
            };
            if (IsFlipped)
                Message.Font.SpriteEffects = SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically;

            if (dontCare)
            {
                Message.Text = "Game Over";
                Message.Vertical = VerticalAlignment.Center;
            }

            AddItem(Message);

            if (!dontCare && !isAI)
            {
                // Rect is read after Size was set above, so the button sits 24 units outside the
                // panel's left or right edge, level with its centre.
                EndButton = new EndButton(screen, drop, IsFlipped, playerOne)
                {
                    Horizontal = IsFlipped ? HorizontalAlignment.Left : HorizontalAlignment.Right,
                    Vertical = VerticalAlignment.Center,
                    Position = new Point(IsFlipped ? Rect.Left - 24 : Rect.Right + 24, Rect.Center.Y),
                };
                EndButton.OnClick += new EventHandler<ClickEventArgs>(EndButton_OnClick);
                AddItem(EndButton);
            }
        }

        void EndButton_OnClick(object sender, ClickEventArgs e)
        {
            SetFinished();
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Can run more than once; each call resets the text, finishes every letter again and
        /// replays the sound. EndButton is null for AI and dontCare panels, which is why it is
        /// checked.
        /// </summary>
        public virtual void SetFinished()
        {
            IsFinished = true;
            Message.Text = "Game Over";
            foreach (InitialControl ic in InitialControls)
            {
                ic.SetFinished();
            }
            if (EndButton != null)
            {
                RemoveItem(EndButton);
            }
            InitialsDone.Play();
        }

        /// <summary>
        /// Does nothing when dontCare left the list empty. The finished state is not checked here,
        /// so each control receives input even after SetFinished.
        /// </summary>
        public virtual void HandleInput(HadoukInput.InputState input, GameTimer.GameClock time)
        {
            foreach (InitialControl ic in InitialControls)
            {
                ic.HandleInput(input, time);
            }
        }

        #endregion
    }
}
