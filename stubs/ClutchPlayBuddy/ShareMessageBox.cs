// Stand-in for the ClutchPlayBuddy library's ShareMessageBox: asks to share a play; the share sheet is the console.
#region

using System;
using FontBuddyLib;
using MenuBuddy;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using ResolutionBuddy;

#endregion

namespace ClutchPlayBuddy
{
    /// <summary>
    /// The title over the description, with OK and Cancel. OK hands the message (and the
    /// attachment, if any) to the share sheet, here a line on the console; both close the box.
    /// </summary>
    public class ShareMessageBox : WidgetScreen
    {
        private readonly string _description;
        private readonly string _title;
        private readonly string _message;
        private readonly string _attachment;

        public ShareMessageBox(string description, string title, string message, string attachment,
            ContentManager content) : base(title, content)
        {
            _description = description;
            _title = title;
            _message = message;
            _attachment = attachment;
        }

        public override void LoadContent()
        {
            base.LoadContent();
            var font = new FontBuddy { Font = StyleSheet.LoadFont(Content, FontSize.Small) };
            var layout = new StackLayout(StackAlignment.Vertical)
            {
                Position = Resolution.ScreenArea.Center,
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                TransitionObject = new WipeTransitionObject(TransitionWipeType.TopToBottom)
            };
            layout.AddItem(new Label(_title, Content, FontSize.Medium) { Horizontal = HorizontalAlignment.Center });
            layout.AddItem(new Shim(0, 32));
            layout.AddItem(new Label(Label.Wrap(_description, font, Resolution.TitleSafeArea.Width), font)
            {
                Horizontal = HorizontalAlignment.Center
            });
            layout.AddItem(new Shim(0, 64));

            var buttons = new StackLayout(StackAlignment.Horizontal) { Horizontal = HorizontalAlignment.Center };
            var ok = TextButton("OK", FontSize.Medium);
            ok.OnClick += (sender, e) => Share();
            var cancel = TextButton("Cancel", FontSize.Medium);
            cancel.OnClick += (sender, e) => ExitScreen();
            buttons.AddItem(ok);
            buttons.AddItem(new Shim(96, 0));
            buttons.AddItem(cancel);
            layout.AddItem(buttons);
            AddItem(layout);
        }

        private void Share()
        {
            Console.WriteLine("Share: " + _title + ": " + _message +
                              (string.IsNullOrEmpty(_attachment) ? "" : " [" + _attachment + "]"));
            ExitScreen();
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatchBegin();
            FadeBackground(Transition.Alpha*0.8f);
            ScreenManager.SpriteBatchEnd();
            base.Draw(gameTime);
        }
    }
}
