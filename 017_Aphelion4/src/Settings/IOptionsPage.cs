/*
 * Contract for one options page: its name, image and administrator-only flag, a write-only
 * administrator mode switch, and hooks to refresh content, apply and cancel.
 */
using System.Drawing;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Images;
using Jaltevio.System;
using Image = System.Drawing.Image;

namespace Aphelion4.Settings
{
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
		
		bool AdministratorMode
		{
			set;
		}
		
		void UpdateContent();
		void Apply();
		void Cancel();
	} // interface IOptionsPage
} // namespace Aphelion4.Settings
