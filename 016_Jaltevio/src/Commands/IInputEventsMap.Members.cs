namespace Jaltevio.Commands
{
    public partial interface IInputEventsMap
    {
        /// <summary>
        /// Maps the input events of the commands of the collection, and of those added to it later.
        /// </summary>
        void Add(ICommandCollection commands);

        void Remove(ICommandCollection commands);
    }
}
