namespace Jaltevio.Drawing
{
	using global::System.Drawing;
	using Jaltevio.System;

	/// <summary>
	/// The entries of the palette all at once, and its name.
	/// </summary>
	public partial class Palette
	{
		/// <summary>
		/// A copy of the entries; setting it replaces them all, and may change the size.
		/// </summary>
		public virtual Color[] Colors
		{
			get { return (Color[])m_colors.Clone(); }
			set { m_colors = (Color[])value.Clone(); }
		}

		public virtual void SetName(LIString name)
		{
			ExtendedPropertiesHelper.Name[this] = name;
		}
	}
}
