/*
 * Runs the application's administrator mode and its options dialog. Five menu commands feed
 * handlers that switch the shared static login flag, save default settings, or show the options
 * dialog. Logging in goes through a password dialog, while logging out may prompt to save changed
 * defaults. Each switch updates which commands are enabled, pushes the mode to every options page
 * and raises PropertyChanged. Cancelling the options dialog restores settings from an XML snapshot
 * taken before it opened.
 */
using Jaltevio;
using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.Windows;
using Aphelion4.Settings;
using System.Windows.Forms;

namespace Aphelion4.Administration;

public class AdministrationTool : ICommandContainer, IPropertyChangeEvents
{
    /// <summary>
    /// Holds the five commands that trigger the tool's handlers. Logout and SaveSettings start
    /// disabled and are only enabled by the Logged setter once login succeeds.
    /// </summary>
    public class CommandCollection : Jaltevio.Commands.CommandCollection
    {
        private Command m_login = new Command(new LIString("Command.Aphelion4.Administration.AdministrationTool.Login", true), new InputEvent("Menu.Application.Tools.Enter Administrator Mode"));

        private Command m_logout = new Command(new LIString("Command.Aphelion4.Administration.AdministrationTool.Logout", true), new InputEvent("Menu.Application.Tools.Exit Administrator Mode"));

        private Command m_saveSettings = new Command(new LIString("Command.Aphelion4.Administration.AdministrationTool.SaveSettings", true), new InputEvent("Menu.Application.Tools.Save Administrator Settings"));

        private Command m_showOptions = new Command(new LIString("Command.Aphelion4.Administration.AdministrationTool.ShowOptions", true), new InputEvent("Menu.Application.Tools.Options"));

        private Command m_showStartup = new Command(new LIString("Command.Aphelion4.Administration.AdministrationTool.ShowStartup", true), new InputEvent("Menu.Application.Macros.Startup"));

        public Command Login => m_login;

        public Command Logout => m_logout;

        public Command SaveSettings => m_saveSettings;

        public Command ShowOptions => m_showOptions;

        public Command ShowStartup => m_showStartup;

        public CommandCollection()
        {
            Add(m_login);
            Add(m_logout);
            Add(m_saveSettings);
            Add(m_showOptions);
            Add(m_showStartup);
            m_login.Enabled = true;
            m_showOptions.Enabled = true;
            m_showStartup.Enabled = true;
        }
    }

    /// <summary>
    /// Static, so the flag is shared by every instance and can be read through CheckLogged without
    /// an instance.
    /// </summary>
    internal static bool m_logged = false;

    private OptionsDialog m_optionsDialog = null;

    private WeakMulticastDelegate m_propertyChanging = null;

    private WeakMulticastDelegate m_propertyChanged = null;

    private CommandCollection m_commands = new CommandCollection();

    public ICommandCollection Commands => m_commands;

    /// <summary>
    /// Setting the current value does nothing. Turning it on needs LoginDialog to return OK.
    /// Turning it off first asks to save changed defaults, and a Cancel answer keeps the user
    /// logged in. The command states, page modes and event are only updated once the change goes
    /// through.
    /// </summary>
    public bool Logged
    {
        get
        {
            return m_logged;
        }
        set
        {
            if (value == m_logged)
            {
                return;
            }
            if (value)
            {
                LoginDialog loginDialog = new LoginDialog();
                if (loginDialog.ShowDialog(Aphelion4.Application.MainForm) != DialogResult.OK)
                {
                    return;
                }
            }
            else if (SaveDefaultSettings(requestConfirmation: true, MessageBoxButtons.YesNoCancel) == DialogResult.Cancel)
            {
                return;
            }
            m_logged = value;
            m_commands.Login.Enabled = !m_logged;
            m_commands.Logout.Enabled = m_logged;
            m_commands.SaveSettings.Enabled = m_logged;
            // Reading OptionsDialog here creates the dialog if it does not yet exist, so its pages
            // always receive the new mode.
            foreach (IOptionsPage page in OptionsDialog.Pages)
            {
                page.AdministratorMode = m_logged;
            }
            // The value is known to have flipped, so the old value is !value: after a login
            // (true), listeners are told the old value was false.
            PropertyChangeEventsHelper.FirePropertyChanged(m_propertyChanged, this, "Logged", !value);
        }
    }

    public OptionsDialog OptionsDialog
    {
        get
        {
            // Built on first use. Hooking ItemAdded here means pages added later also get the
            // current mode, through OnOptionsPageAdded.
            if (m_optionsDialog == null)
            {
                m_optionsDialog = new OptionsDialog();
                ((Jaltevio.System.Collections.ICollectionEvents)m_optionsDialog.Pages).ItemAdded += OnOptionsPageAdded;
            }
            return m_optionsDialog;
        }
    }

    public event PropertyChangingEventHandler PropertyChanging
    {
        // The weak delegate list is only created on the first subscription. Removing a handler
        // before any add is ignored.
        add
        {
            if (m_propertyChanging == null)
            {
                m_propertyChanging = new WeakMulticastDelegate();
            }
            m_propertyChanging.Add(value);
        }
        remove
        {
            if (m_propertyChanging != null)
            {
                m_propertyChanging.Remove(value);
            }
        }
    }

    public event PropertyChangedEventHandler PropertyChanged
    {
        add
        {
            if (m_propertyChanged == null)
            {
                m_propertyChanged = new WeakMulticastDelegate();
            }
            m_propertyChanged.Add(value);
        }
        remove
        {
            if (m_propertyChanged != null)
            {
                m_propertyChanged.Remove(value);
            }
        }
    }

    public static bool CheckLogged(string propertyName)
    {
        return m_logged;
    }

    public AdministrationTool()
    {
        m_commands.Login.Executing += OnLogin;
        m_commands.Logout.Executing += OnLogout;
        m_commands.SaveSettings.Executing += OnSaveSettings;
        m_commands.ShowOptions.Executing += OnShowOptions;
        m_commands.ShowStartup.Executing += OnShowStartup;
    }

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
        Aphelion4.Application.WriteDefaultSettings();
    }

    private void OnShowOptions(object sender, IExecutionEventArgs e)
    {
        // Takes an XML snapshot before the dialog opens, so a Cancel can be detected and undone by
        // comparing it with the settings afterwards.
        string old = Settings.Helper.ToXml(Aphelion4.Application.Settings, true);
        // The using scope spans the whole dialog, including the cancel and restart paths, so the
        // PropertyRestore is disposed on every exit.
        using (new PropertyRestore(typeof(Aphelion4.Application), "ShortcutsEnabled", false))
        {
            if (m_optionsDialog.ShowDialog(Aphelion4.Application.MainForm) == DialogResult.Cancel)
            {
                string current = Settings.Helper.ToXml(Aphelion4.Application.Settings, true);
                // If nothing changed, the settings are not reread and the pages' Cancel is not
                // called.
                if (current != old)
                {
                    using (new PropertyRestore(Aphelion4.Application.Settings.Items, "m_isDefault", true))
                    {
                        Aphelion4.Application.Settings.ReadXml(new XmlTextReader(new System.IO.StringReader(old), true));
                    }
                    // After reloading the old XML, Apply is called with each value from 1 through
                    // 4 in turn.
                    for (int i = 1; i <= 4; i++)
                    {
                        Aphelion4.Application.Settings.Apply(i);
                    }
                    foreach (IOptionsPage page in m_optionsDialog.Pages)
                    {
                        page.Cancel();
                    }
                }
                return;
            }
            // On any result other than Cancel, every page's Apply runs before the restart check.
            foreach (IOptionsPage page2 in m_optionsDialog.Pages)
            {
                page2.Apply();
            }
            // Only a Yes answer saves defaults, sets the restart flag and closes the main form.
            // Otherwise the applied changes are kept without saving.
            if (Settings.Helper.RestartIsRequired() && MessageBox.Show(Library.LocalizedString("AdministrationTool.ds.Some changes will only take effect after Aphelion is restarted.\n\nDo you want to save administrator settings and restart Aphelion now ?"), Library.LocalizedString("AdministrationTool.Save administrator settings"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                Aphelion4.Application.WriteDefaultSettings();
                Aphelion4.Program.m_restart = true;
                Aphelion4.Application.MainForm.Close();
            }
        }
    }

    private void OnShowStartup(object sender, IExecutionEventArgs e)
    {
        // Makes the startup page current, if it exists, before showing the dialog. If several
        // pages match, the last one wins.
        foreach (IOptionsPage page in m_optionsDialog.Pages)
        {
            if (page is StartupOptionsPage)
            {
                m_optionsDialog.CurrentPage = page;
            }
        }
        OnShowOptions(sender, e);
    }

    /// <summary>
    /// Prompts only when logged in, defaults have changed and confirmation is requested; otherwise
    /// it returns OK without saving. Because the check short-circuits, changes are not even looked
    /// up while logged out. On a Yes answer it saves; the answer is returned so the logout path can
    /// react to Cancel.
    /// </summary>
    public DialogResult SaveDefaultSettings(bool requestConfirmation, MessageBoxButtons buttons)
    {
        if (m_logged && Settings.Helper.DefaultSettingsHaveChanged(out var items) && requestConfirmation)
        {
            string text = "";
            // Each changed item adds one tab-indented line with its localized type name. Two
            // changed items give two lines in the message.
            foreach (ISettingsCollectionItem item in items)
            {
                text += $"\t{Library.LocalizedString(((object)item).GetType().FullName, Jaltevio.System.Localization.TranslationOptionsEnum.toSearchAll)}\n";
            }
            DialogResult dialogResult = MessageBox.Show(string.Format(Library.LocalizedString("AdministrationTool.ds.The following administrator settings have changed:\n{0}\nIf you don't save them, former settings will be loaded next time you start Aphelion.\nDo you want to save administrator settings now?"), text), Library.LocalizedString("AdministrationTool.Save administrator settings"), buttons, MessageBoxIcon.Asterisk);
            if (dialogResult == DialogResult.Yes)
            {
                Aphelion4.Application.WriteDefaultSettings();
            }
            return dialogResult;
        }
        return DialogResult.OK;
    }

    private void OnOptionsPageAdded(object sender, Jaltevio.System.Collections.ICollectionEventArgs e)
    {
        (e.Item as IOptionsPage).AdministratorMode = m_logged;
    }
}
