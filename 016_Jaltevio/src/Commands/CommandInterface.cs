namespace Jaltevio.Commands
{
    /// <summary>
    /// Determines a command end-execution queuing order.
    /// </summary>
    public enum CommandPrecedenceEnum : ushort
    {
        /// <summary> If a command has this mode, the command will be executed by first priority relatively.</summary>
        cpFirst = 1,
        /// <summary>  If a command has this mode, the command will be executed by last priority relatively.</summary>
        cpLast = 2
    }

    /// <summary>
    /// Defines a function signature for execution completions.
    /// </summary>
    public delegate void ExecutionEventHandler(object sender, IExecutionEventArgs e);
}
