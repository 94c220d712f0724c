/*
 * Redeclares the getter-only base indexer with new, adding a setter.
 */
namespace Jaltevio.System.Generic
{
    public interface IIndexer<V, I> : IReadOnlyIndexer<V, I>
    {
        new V this[I index] { get; set; }
    }
}
