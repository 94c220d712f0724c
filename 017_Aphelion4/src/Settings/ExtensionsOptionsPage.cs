/*
 * Administrator-only options page that hosts an extensions view. Each check change in the view is
 * passed, one plugin name at a time, to ExtensionsView.SelectExtension with
 * Application.Settings.Plugins, and UpdateContent refreshes the view.
 */
#region Using directives

using Jaltevio.System;

#endregion

namespace Aphelion4.Settings
{
	public partial class ExtensionsOptionsPage : System.Windows.Forms.UserControl, IOptionsPage
	{
		#region IOptionsPage

		private LIString m_pageName = new LIString("OptionsPage.Extensions");

		public LIString PageName
		{
			get { return m_pageName; }
		}

		public System.Drawing.Image Image
		{
			get { return global::Aphelion4.Properties.Resources.Licenses_48; }
		}

		public bool IsAdministratorOnly
		{
			get { return true; }
		}

		private bool m_administratorMode = false;
		public bool AdministratorMode
		{
			set { m_administratorMode = value; }
		}

		public void UpdateContent()
		{
			// AdministratorMode is write-only and starts false, so the page stays disabled unless
			// it was set true before this call.
			Enabled = m_administratorMode;

			m_extensionView.UpdateContent();
		}

		/// <summary>
		/// Empty: check changes are passed on as they happen, not on Apply.
		/// </summary>
		public void Apply() 
		{

		}

		public void Cancel() 
		{
		}

		#endregion

		#region Constructor

		public ExtensionsOptionsPage()
		{
			InitializeComponent();

			// Set the action for the extension view (activate / deactivate feature)
			m_extensionView.OnCheckedChanged = (pluginNames, isChecked) =>
				{
					foreach (var pluginName in pluginNames)
					{
						ExtensionsView.SelectExtension(Application.Settings.Plugins, pluginName, isChecked);
					}
				};

			// Help
			Aphelion4.Helper.SetHelp(this, "Documentation.Settings.Options.Extensions");
		}

		#endregion
	}
}
