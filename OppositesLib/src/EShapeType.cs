namespace OppositesLib
{
    public enum EShapeType
    {
        /// <summary>
        /// The bag draws from the first seven values, and its history is primed with ST_S (4) and
        /// ST_Z (6), so the order matters.
        /// </summary>
        ST_I,
        ST_J,
        ST_L,
        ST_O,
        ST_S,
        ST_T,
        ST_Z,
        /// <summary>
        /// This member is a count, not a real shape.
        /// </summary>
        NumShapes
    }
}
