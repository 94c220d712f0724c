/*
 * Redeclares the two-index getter-only base indexer with new, adding a setter.
 */
namespace Jaltevio.System.Generic
{
    public interface IIndexer2<V, I1, I2> : IReadOnlyIndexer2<V, I1, I2>
    {
        new V this[I1 index1, I2 index2] { get; set; }
    }
}
