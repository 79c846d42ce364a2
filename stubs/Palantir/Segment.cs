// Stand-in for the Segment analytics library's global Segment class: its logging hook.
public static class Segment
{
    /// <summary>
    /// Receives a line for each thing the analytics client does.
    /// </summary>
    public delegate void LogDelegate(string message);
}
