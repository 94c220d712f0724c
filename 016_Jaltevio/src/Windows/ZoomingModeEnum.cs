namespace Jaltevio.Windows
{
    public enum ZoomingModeEnum : ushort
    {
        /// <summary>
        /// Zero, so it is the default.
        /// </summary>
        zmNone = 0,
        zmRectangle = 1,
        zmPan = 2,
        Cache = 3,
        ZoomIn = 4
    }
}
