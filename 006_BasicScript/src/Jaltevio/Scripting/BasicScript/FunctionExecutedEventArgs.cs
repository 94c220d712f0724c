using System;

namespace Jaltevio.Scripting.BasicScript
{
    /// <summary>
    /// The data of the event raised when a script function has finished.
    /// </summary>
    public class FunctionExecutedEventArgs : EventArgs
    {
    }
}
