namespace Jaltevio.Drawing
{
    /// <summary>
    /// How the window is scrolled to the selection: the image settings' ScrollToSelectionMode, which
    /// the drawing tool holds. DisplayComplete is the settings' default.
    /// </summary>
    public enum ScrollToSelectionModeEnum
    {
        DisplayComplete
    }
}
