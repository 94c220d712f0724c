/*
 * Delegate type for invoke events that carry InvokeEventArgs.
 */
namespace Jaltevio.System.Functions
{
    public delegate void InvokeEventHandler( object sender, InvokeEventArgs e );
}
