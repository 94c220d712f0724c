/*
 * Controls the administrator mode of the application. A shared login flag decides which menu
 * commands are enabled, puts each options page into or out of administrator mode, and decides
 * whether changed default settings may be saved. Menu commands raise Executing events that the
 * constructor routes to handlers. Logging in and logging out both go through the Logged setter,
 * which shows the password dialog or the save prompt before it changes any state. The options
 * dialog is created lazily, and it snapshots the settings as XML before it opens so that a
 * cancelled dialog can roll them back.
 */
using System;
using Jaltevio;
using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Localization;
using Jaltevio.UI;

namespace Aphelion4.Administration
{
	public class AdministrationTool : ICommandContainer, IPropertyChangeEvents
	{
		/// <summary>
		/// Static, so all instances share the login state, and CheckLogged can read it without an
		/// instance.
		/// </summary>
		internal static bool m_logged = false;
		private Aphelion4.Settings.OptionsDialog m_optionsDialog;

		/// <summary>
		/// All five command objects are created with the collection, but only Login, Logout,
		/// SaveSettings and ShowOptions are added to it.
		/// </summary>
		public class CommandCollection : Jaltevio.Commands.CommandCollection
		{
			public Command Login { get { return m_login; } }
			public Command Logout { get { return m_logout; } }
			public Command SaveSettings { get { return m_saveSettings; } }
			public Command ShowOptions { get { return m_showOptions; } }
			public Command ShowStartup { get { return m_showStartup; } }

			private Command m_login = new Command(
				new LIString("Command.Aphelion4.Administration.AdministrationTool.Login", true),
				new Jaltevio.Windows.InputEvent("Menu.Application.Tools.Enter Administrator Mode"));
			private Command m_logout = new Command(
				new LIString("Command.Aphelion4.Administration.AdministrationTool.Logout", true),
				new Jaltevio.Windows.InputEvent("Menu.Application.Tools.Exit Administrator Mode"));
			private Command m_saveSettings = new Command(
				new LIString("Command.Aphelion4.Administration.AdministrationTool.SaveSettings", true),
				new Jaltevio.Windows.InputEvent("Menu.Application.Tools.Save Administrator Settings"));
			private Command m_showOptions = new Command(
				new LIString("Command.Aphelion4.Administration.AdministrationTool.ShowOptions", true),
				new Jaltevio.Windows.InputEvent("Menu.Application.Tools.Options"));
			private Command m_showStartup = new Command(
				new LIString("Command.Aphelion4.Administration.AdministrationTool.ShowStartup", true),
				new Jaltevio.Windows.InputEvent("Menu.Application.Macros.Startup"));

			public CommandCollection()
			{
				Add(m_login);
				Add(m_logout);
				Add(m_saveSettings);
				Add(m_showOptions);

				// Logout and SaveSettings are not enabled here; the Logged setter sets them each
				// time the login state changes.
				m_login.Enabled = true;
				m_showOptions.Enabled = true;
				m_showStartup.Enabled = true;
			}
		}
		
		private CommandCollection m_commands = new CommandCollection();
		public ICommandCollection Commands { get { return m_commands; } }

		public bool Logged
		{
			get { return m_logged; }
			set {
				// Assigning the current value again does nothing: no dialog is shown and no event
				// is fired.
				if (value != m_logged)
				{
					if (value) {
						// Logging in needs the password dialog to return OK; any other result
						// leaves the flag false and the commands unchanged.
						LoginDialog dialog = new LoginDialog();
						if (dialog.ShowDialog(Application.MainForm) != System.Windows.Forms.DialogResult.OK)
							return;
					}
					else
					{
						// Ask to save default settings
						if (SaveDefaultSettings(true, System.Windows.Forms.MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Cancel)
							return;
					}

					// Reached only when neither the password dialog nor the save prompt vetoed the
					// change.
					m_logged = value;
					// Modify state of Log In/Out commands depending on logs status
					m_commands.Login.Enabled = !m_logged;
					m_commands.Logout.Enabled = m_logged;
					m_commands.SaveSettings.Enabled = m_logged;
					// Modify state of settings depending on logs status
					foreach (Settings.IOptionsPage page in OptionsDialog.Pages)
					{
						page.AdministratorMode = m_logged;
					}

					// The old value is !value; for example, on login value is true, so the event
					// reports false as the previous state.
					PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "Logged", !value);
				}
			}
		}

		/// <summary>
		/// Each handler only sets Logged or writes settings, so every login change passes through
		/// the setter's checks.
		/// </summary>
		public AdministrationTool()
		{
			m_commands.Login.Executing += OnLogin;		
			m_commands.Logout.Executing += OnLogout;
			m_commands.SaveSettings.Executing += OnSaveSettings;
			m_commands.ShowOptions.Executing += OnShowOptions;
			m_commands.ShowStartup.Executing += OnShowStartup;
		}

		//***********************************************************
		// Properties
		//***********************************************************
		
		/// <summary>
		/// <para>The options dialog box.</para>
		/// </summary>
		public Aphelion4.Settings.OptionsDialog OptionsDialog { 
			get
			{
				// The ItemAdded subscription means pages added later get the current
				// AdministratorMode through OnOptionsPageAdded.
				if (m_optionsDialog == null)
				{
					m_optionsDialog = new Aphelion4.Settings.OptionsDialog();
					(m_optionsDialog.Pages as ICollectionEvents).ItemAdded += OnOptionsPageAdded;
				}
				
				return m_optionsDialog;
			}
		}

		//***********************************************************
		// Methods
		//***********************************************************

		public static bool CheckLogged(string propertyName)
		{
			return m_logged;
		}

		public System.Windows.Forms.DialogResult SaveDefaultSettings(bool requestConfirmation, System.Windows.Forms.MessageBoxButtons buttons)
		{
			Settings.SettingsCollection modified;
			// Returns OK and saves nothing when not logged in or when no default setting differs;
			// modified is filled only by DefaultSettingsHaveChanged.
			if (!m_logged || !Settings.Helper.DefaultSettingsHaveChanged(out modified))
				return System.Windows.Forms.DialogResult.OK;

			if (requestConfirmation)
			{
				// Builds one tab-indented line per changed item; two items A and B give
				// "\tA\n\tB\n", which is placed at {0} in the message.
				string names = "";
				foreach (Settings.ISettingsCollectionItem item in modified)
				{
					names += String.Format("\t{0}\n", item.GetType().FullName.LocalizedString(TranslationOptionsEnum.TypeName));
				}
				
				System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(
					String.Format(
					"AdministrationTool.ds.The following administrator settings have changed:\n{0}\nIf you don't save them, former settings will be loaded next time you start Aphelion.\nDo you want to save administrator settings now?".LocalizedString(),
					names),
					"AdministrationTool.Save administrator settings".LocalizedString(),
					buttons,
					System.Windows.Forms.MessageBoxIcon.Asterisk);
				// Only Yes writes the defaults. No and Cancel are returned unsaved, and the caller
				// decides whether to abort, as the Logged setter does on Cancel.
				if (result == System.Windows.Forms.DialogResult.Yes)
					Application.WriteDefaultSettings();
				return result;
			}
			// Without confirmation nothing is written and the method simply reports OK.
			return System.Windows.Forms.DialogResult.OK;
		}

		//***********************************************************
		// Event handling
		//***********************************************************

		private void OnLogin(object sender, IExecutionEventArgs e)
		{
			Logged = true;
		}

		private void OnLogout(object sender, IExecutionEventArgs e)
		{
			Logged = false;
		}

		private void OnSaveSettings(object sender, IExecutionEventArgs e)
		{
			Application.WriteDefaultSettings();
		}

		private void OnShowOptions(object sender, IExecutionEventArgs e)
		{
			// Serialized snapshot of the settings; comparing XML text afterwards shows whether the
			// dialog changed anything.
			string old = Settings.Helper.ToXml(Application.Settings, true);

			// Option dialog will modify ShortcutsEnabled property. We need to restore old value after being shown
			using (new PropertyRestore(typeof(Aphelion4.Application), "ShortcutsEnabled", false))
			{

				if (m_optionsDialog.ShowDialog(Application.MainForm) == System.Windows.Forms.DialogResult.Cancel)
				{
					// After a cancel, the settings are reloaded only if their XML differs, so a
					// cancel with no edits skips the reload, the reapply and the page cancels.
					if (Settings.Helper.ToXml(Application.Settings, true) != old)
					{
						using (new PropertyRestore(Application.Settings.Items, "m_isDefault", true)) // Has settings changed, but we don't want the DefaultSettingsHaveChanged Method to detect it
						{
							Application.Settings.ReadXml(new Settings.XmlTextReader(new System.IO.StringReader(old), true));
						}

						// After the reload, Apply is called with each value from 1 to 4 in
						// ascending order, and then every page cancels its own edits.
						for (int i = 1; i <= 4; i++)
						{
							Application.Settings.Apply(i);
						}

						foreach (Settings.IOptionsPage page in m_optionsDialog.Pages)
						{
							page.Cancel();
						}
					}
				}
				else
				{
					// On any result other than Cancel, all pages apply their values first, so the
					// restart check runs after the whole dialog has been applied.
					foreach (Settings.IOptionsPage page in m_optionsDialog.Pages)
					{
						page.Apply();
					}

					if (Settings.Helper.RestartIsRequired())
					{
                        System.Windows.Forms.DialogResult result= 
						System.Windows.Forms.MessageBox.Show(
							("AdministrationTool.ds.Some changes will only take effect after Aphelion is restarted.\n\n"+
							"Do you want to save administrator settings and restart Aphelion now ?").LocalizedString(),
							"AdministrationTool.Save administrator settings".LocalizedString(),
							System.Windows.Forms.MessageBoxButtons.YesNo,
							System.Windows.Forms.MessageBoxIcon.Asterisk);
						// Yes saves the defaults, sets the restart flag and closes the main form.
						// No keeps the applied changes without saving them or restarting.
						if (result == System.Windows.Forms.DialogResult.Yes)
							{
							Application.WriteDefaultSettings();
							Program.m_restart = true; // Ask for Appli restart
							Application.MainForm.Close(); // Close main form
							}								
					}
				}
			}
		}

		private void OnShowStartup(object sender, IExecutionEventArgs e)
		{
		}

		/// <summary>
		/// Keeps a newly added page in step with the login state, as the Logged setter does for
		/// pages that already exist.
		/// </summary>
		private void OnOptionsPageAdded(object sender, ICollectionEventArgs e)
		{
			(e.Item as Settings.IOptionsPage).AdministratorMode = m_logged;
		}

		//***********************************************************
		// Notify Property Changed and Property Changing Events
		//***********************************************************
		private WeakMulticastDelegate m_propertyChanging;
		/// <summary>
		/// Both delegates are created on the first subscription; a remove before any add is
		/// ignored.
		/// </summary>
		private WeakMulticastDelegate m_propertyChanged;

		public event PropertyChangingEventHandler PropertyChanging { 
			add
			{
				if (m_propertyChanging == null)
					m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null)
					m_propertyChanging.Remove(value);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged { 
			add
			{
				if (m_propertyChanged == null)
					m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null)
					m_propertyChanged.Remove(value);
			}
		}
	}
}
