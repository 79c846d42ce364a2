// Stand-in for the InputHelper library's ClickEventArgs: where a click landed.
#region

using System;
using Microsoft.Xna.Framework;

#endregion

namespace InputHelper
{
    public class ClickEventArgs : EventArgs
    {
        /// <summary>
        /// The click's position in game coordinates.
        /// </summary>
        public Vector2 Position { get; }

        public ClickEventArgs(Vector2 position)
        {
            Position = position;
        }
    }
}
