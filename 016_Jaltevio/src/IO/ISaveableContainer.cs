namespace Jaltevio.IO
{
    /// <summary>
    /// An object, such as a view, that holds objects that can be saved.
    /// </summary>
    public interface ISaveableContainer
    {
        /// <summary>
        /// Gets the saveable objects held.
        /// </summary>
        ISaveableCollection Saveables { get; }
    }
}
