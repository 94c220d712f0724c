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
        /// <summary>
        /// The mode the developer activity keeps while drawing tools are chosen.
        /// </summary>
        Sample = 3,
        Cache = 4,
        ZoomIn = 5
    }
}
