namespace Jaltevio.System
{
    /// <summary>
    /// The levels a trace is written at, from 0 (highest priority information) to 3 (lowest), as
    /// the diagnostics settings count them.
    /// </summary>
    public static class TraceLevel
    {
        public const int DETAIL = 3;
    }
}
