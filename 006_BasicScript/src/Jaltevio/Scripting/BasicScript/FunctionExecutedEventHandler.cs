/*
 * Defines the event handler signature that takes a sender and FunctionExecutedEventArgs.
 */
namespace Jaltevio.Scripting.BasicScript
{
    public delegate void FunctionExecutedEventHandler(object sender, FunctionExecutedEventArgs e);
}
