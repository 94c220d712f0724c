namespace Jaltevio.System
{
    /// <summary>
    /// A device control holding a scalar value within a range.
    /// </summary>
    public interface IScalarDeviceControl : IDeviceControl, IScalarExtendedProperty
    {
    }
}
