namespace Jaltevio.System
{
    /// <summary>
    /// A device control made of other controls (channels), which it enumerates.
    /// </summary>
    public interface ICompositeDeviceControl : IDeviceControl, ICompositeExtendedProperty
    {
        int Count { get; }

        /// <summary>
        /// The channel at that position.
        /// </summary>
        IExtendedProperty this[int index] { get; }
    }
}
