using System.Drawing;
using Jaltevio.System;

namespace Aphelion4.Settings
{
	/// <summary>
	/// Defines a page of the options dialog box.
	/// </summary>
	public interface IOptionsPage
	{
		LIString PageName
		{
			get;
		}
		Image Image
		{
			get;
		}

		bool IsAdministratorOnly
		{
			get;
		}

		/// <summary>
		/// Write-only: the dialog tells the page whether the user has administrator rights.
		/// </summary>
		bool AdministratorMode
		{
			set;
		}
		void UpdateContent();
		/// <summary>
		/// Apply commits the page's edits and Cancel discards them.
		/// </summary>
		void Apply();
		void Cancel();
	}
}
