namespace Jaltevio.HelpUtilities
{
    /// <summary>
    /// The events that the invokers and checkers send to the tool.
    /// </summary>
    public static class Events
    {
        /// <summary>
        /// An invoker has run something and sends the message telling how it went.
        /// </summary>
        public delegate void InvokeEventHandler(string message);

        /// <summary>
        /// A checker logs what it found about an item: its name, a state and a detail.
        /// </summary>
        public delegate void LogEventHandler(string item, string state, string detail);

        /// <summary>
        /// Raised for each entry a checker logs.
        /// </summary>
        public static event LogEventHandler Log;

        public static void FireLogEvent(string item, string state, string detail)
        {
            LogEventHandler log = Log;
            if (log != null)
            {
                log(item, state, detail);
            }
        }
    }
}
