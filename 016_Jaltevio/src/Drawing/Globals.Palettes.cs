namespace Jaltevio.Drawing
{
	/// <summary>
	/// The library's palettes, which programs find by name. The engine fills the collection with
	/// its predefined palettes; here it holds the palettes added to it.
	/// </summary>
	public partial class Globals
	{
		private static PaletteCollection s_palettes = new PaletteCollection();

		public static PaletteCollection Palettes
		{
			get { return s_palettes; }
		}
	}
}
