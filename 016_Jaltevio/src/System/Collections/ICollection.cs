namespace Jaltevio.System.Collections
{
    /// <summary>
    /// A list of objects that raises events when it changes.
    /// </summary>
    public interface ICollection : global::System.Collections.Generic.IList<object>, ICollectionEvents
    {
    }
}
