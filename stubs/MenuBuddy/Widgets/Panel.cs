// Part of the MenuBuddy stand-in: a filled rectangle behind the stand-in's own text buttons.
#region

using Microsoft.Xna.Framework;

#endregion

namespace MenuBuddy
{
    internal class Panel : ScreenItem
    {
        public Color Color { get; set; } = new Color(40, 60, 120);

        public override void Draw(IScreen screen, GameTime gameTime)
        {
            var rect = Rect;
            rect.Location = DrawPosition(screen).ToPoint();
            screen.ScreenManager.DrawHelper.DrawRect(screen.Transition.AlphaColor(Color), rect);
        }
    }
}
