/*
 * Getter-only indexer from two indices, of types I1 and I2, to a V.
 */
namespace Jaltevio.System.Generic
{
    public interface IReadOnlyIndexer2<V, I1, I2>
    {
        V this[I1 index1, I2 index2] { get; }
    }
}
