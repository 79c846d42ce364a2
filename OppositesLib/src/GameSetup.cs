#region

using Microsoft.Xna.Framework;

#endregion

namespace OppositesLib
{
    /// <summary>
    /// The shape of a match: who drops which way, and the field's size in blocks and pixels.
    /// </summary>
    public class GameSetup
    {
        public EDirection P1DropDirection { get; private set; }
        public EDirection P2DropDirection { get; private set; }
        public bool IsHorizontalGame { get; private set; }
        public Point GameFieldSizeBlocks { get; private set; }
        public Point BlockSizePixels { get; private set; }

        public Point GameFieldSizePixels
        {
            get { return GameFieldSizeBlocks*BlockSizePixels; }
        }

        /// <summary>
        /// Player one sits at the bottom and drops Up, player two at the top and drops Down. A
        /// 480x960 field in the 1080x1920 game area leaves 300 pixels at each side for the
        /// previews and score cards, and 480 above and below for the on-screen buttons.
        /// </summary>
        public static GameSetup Vertical { get; } = new GameSetup
                                                    {
                                                        P1DropDirection = EDirection.Up,
                                                        P2DropDirection = EDirection.Down,
                                                        IsHorizontalGame = false,
                                                        GameFieldSizeBlocks = new Point(10, 20),
                                                        BlockSizePixels = new Point(48, 48)
                                                    };
    }
}
