namespace Jaltevio.System.Generic
{
    public interface IReadOnlyIndexer<V, I>
    {
        V this[I index] { get; }
    }
}
