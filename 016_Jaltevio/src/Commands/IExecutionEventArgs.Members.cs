namespace Jaltevio.Commands
{
    public partial interface IExecutionEventArgs
    {
        /// <summary>
        /// The arguments the command was executed with (the input event's arguments, or what the
        /// caller of Execute gave); null when there are none.
        /// </summary>
        object Args { get; }

        /// <summary>
        /// The sender of Args (the window of a mouse event, for example).
        /// </summary>
        object ArgsSender { get; }

        /// <summary>
        /// The result of the execution, set by the Executing handler that did the work: the object
        /// made, or the exception that stopped it.
        /// </summary>
        object Result { get; set; }

        /// <summary>
        /// Set by a handler that did the work, so that the next handlers leave it.
        /// </summary>
        bool Handled { get; set; }
    }
}
