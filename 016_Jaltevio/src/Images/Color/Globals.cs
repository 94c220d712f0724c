namespace Jaltevio.Images.Color
{
    /// <summary>
    /// The colour globals: the colour spaces the engine knows, by symbol.
    /// </summary>
    public class Globals
    {
        public static IColorSpaceDictionary ColorSpaces
        {
            get { return Module1.ColorSpaces(); }
        }

        /// <summary>
        /// The colour space the settings choose for new colour images; null when none is chosen.
        /// </summary>
        public static IColorSpace DefaultColorSpace { get; set; }
    }
}
