namespace Jaltevio.Commands
{
    /// <summary>
    /// An object (a view, an editor) whose input events execute the commands of its map.
    /// </summary>
    public interface IInputEventsSource
    {
        IInputEventsMap InputEventsMap { get; }
    }
}
