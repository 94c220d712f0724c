namespace Jaltevio.Images.Capture
{
    /// <summary>
    /// A camera mode set by the user rather than one of the camera's own modes.
    /// </summary>
    public interface ICustomMode : IMode
    {
    }
}
