namespace Jaltevio.Drawing
{
    /// <summary>
    /// Palette interface: the colors an image's values are shown with.
    /// </summary>
    public interface IPalette
    {
        int Size { get; }

        global::System.Drawing.Color this[int index] { get; set; }

        /// <summary>
        /// A copy of the entries; setting it replaces them all.
        /// </summary>
        global::System.Drawing.Color[] Colors { get; set; }
    }
}
