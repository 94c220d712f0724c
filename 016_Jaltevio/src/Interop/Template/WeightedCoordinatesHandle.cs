namespace Jaltevio.Interop.Template
{
    /// <summary>
    /// Empty subclass giving the weighted-coordinates proxy its own handle type; release behavior
    /// comes from the base handle.
    /// </summary>
    internal class WeightedCoordinatesHandle : Interop.SafeProxyHandle
    {
    }
}
