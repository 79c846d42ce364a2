// Stand-in for the MenuBuddy library's Shim: empty space in a layout.
#region

using Microsoft.Xna.Framework;

#endregion

namespace MenuBuddy
{
    public class Shim : ScreenItem
    {
        public Shim(float width, float height)
        {
            Size = new Vector2(width, height);
        }

        public override void Draw(IScreen screen, GameTime gameTime)
        {
        }
    }
}
