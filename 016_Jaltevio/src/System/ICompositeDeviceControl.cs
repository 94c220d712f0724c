namespace Jaltevio.System
{
    /// <summary>
    /// A device control made of other controls (channels), which it enumerates.
    /// </summary>
    public interface ICompositeDeviceControl : IDeviceControl, ICompositeExtendedProperty
    {
        int Count { get; }
    }
}
