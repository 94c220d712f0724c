using Jaltevio.Commands;

namespace Jaltevio.Gallery
{
	/// <summary>
	/// Represents a <see cref="Jaltevio.Windows.Toolbar"/> which forwards commands to a <see cref="GalleryView"/>.
	/// </summary>
	public class GalleryViewToolbar : Windows.Toolbar
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GalleryViewToolbar">GalleryViewToolbar</see> class.
		/// </summary>
		public GalleryViewToolbar()
			: base(
				new System.LIString("Toolbar.Gallery.GalleryView"))
		{
			// Sort buttons and display mode are supplied by the default template; the items are
			// looked up by command name.
			Add(new DefaultTemplate());
		}
		#endregion
		/// <summary>
		/// Template listing the toolbar's commands in display order; the item with text "-" marks a
		/// separator.
		/// </summary>
		public class DefaultTemplate : Windows.ToolbarTemplate
		{
			public DefaultTemplate()
				: base(
					new System.LIString("Toolbar.Gallery.GalleryView"),

					new Commands.CommandCenter.Template.Item("Sort", Properties.Resources.Sort_Ascending),
					new Commands.CommandCenter.Template.Item("Sort.Ascending", Properties.Resources.Sort_Ascending),
					new Commands.CommandCenter.Template.Item("Sort.Descending", Properties.Resources.Sort_Descending),
					new Commands.CommandCenter.Template.Item("Sort.Default", Properties.Resources.Sort_Default),
					new Commands.CommandCenter.Template.Item("Separator1", "-"),
					new Commands.CommandCenter.Template.Item("Display Mode", Properties.Resources.Gallery_BrowserViewToolbar_Thumbnails)
				)
			{
			}
		}
	}
}
