/*
 * Shows the commands in a three-level tree (container group, command-set type name, command),
 * shows the keyboard shortcuts of the selected command, and lets the user capture a new key
 * combination, add it, or remove an existing one. Key capture stores the pressed key and modifiers
 * in m_latestEvent and m_latestState, and AddCurrentShortcut later reads them. Each command node's
 * Tag holds the command name, which GetCommand uses as the key into the shortcut settings' command
 * dictionary. FillTree rebuilds both the tree and the search box's autocomplete list. A captured
 * but unadded shortcut (non-empty txt_newshort) triggers a prompt on Apply and on any change of
 * tree selection.
 */
using Jaltevio.Windows;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using KeyEventArgs = System.Windows.Forms.KeyEventArgs;

namespace Aphelion4.Settings
{
    public partial class ShortcutsOptionsPage : UserControl, IOptionsPage
    {
        #region Attributes

        private Jaltevio.System.LIString m_pageName = new Jaltevio.System.LIString("OptionsPage.Shortcuts");
        private bool m_administratorMode = false;
        /// <summary>
        /// Filter value passed to FillTree by the constructor and UpdateContent; UpdateContent also
        /// copies it back to the filter checkbox.
        /// </summary>
        private bool m_defaultShortcutOnly = false;
        /// <summary>
        /// Modifier keys and key code from the last KeyDown in the capture box. Keys.None means
        /// nothing is captured, and btn_assign_Click then does nothing. Both are cleared on every
        /// tree selection and after a successful add.
        /// </summary>
        private Keys m_latestState = Keys.None;
        private Keys m_latestEvent = Keys.None;

        #endregion Attributes

        #region Constructors

        public ShortcutsOptionsPage(
            )
        {
            // Must run first, because FillTree and txt_searchReset use controls that
            // InitializeComponent creates.
            InitializeComponent();
            FillTree(m_defaultShortcutOnly);
            txt_searchReset();

            // The 'as' cast leaves the button without an image if the resource is not a Bitmap.
            this.btn_remove.Image = Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Delete") as System.Drawing.Bitmap;
            this.btn_assign.Image = Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Validate") as System.Drawing.Bitmap;
        }

        #endregion Constructors

        #region Public Properties

        public Jaltevio.System.LIString PageName
        {
            get { return this.m_pageName; }
        }

        public Image Image
        {
            get
            {
                return global::Aphelion4.Properties.Resources.settings_shortcuts48;
            }
        }

        /// <summary>
        /// Indicate if the option page must be displayed only in administrator mod
        /// </summary>
        public bool IsAdministratorOnly
        {
            get { return false; }
        }

        public bool AdministratorMode
        {
            set
            {
                // Stores the value, returning early when it is unchanged; the page exposes no
                // getter.
                if (this.m_administratorMode == value)
                    return;
                this.m_administratorMode = value;
            }
        }

        #endregion Public Properties

        #region Public Methods

        public void UpdateContent()
        {
            ClearShortcutPanel();
            FillTree(this.m_defaultShortcutOnly);
            // Setting Checked to a different value raises CheckedChanged, which runs FillTree a
            // second time with the same filter.
            this.ckb_filterShortcut.Checked = this.m_defaultShortcutOnly;
            this.txt_searchReset();
        }

        public void Apply()
        {
            // Only a captured shortcut that was never added prompts. On No, the captured text is
            // left as it is and nothing is stored.
            if (this.txt_newshort.Text != string.Empty)
            {
                if (MessageBox.Show("Your last shortcut was not validated. Do you want to validate it?",
                    "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    AddCurrentShortcut();
                }
            }
        }

        /// <summary>
        /// Add and remove edit the commands' InputEvents as soon as they are clicked, and nothing
        /// here reverts those edits.
        /// </summary>
        public void Cancel()
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rebuilds the tree from Application.CommandContainers, grouped by the first tuple item.
        /// Group and set nodes get their text as their Name, so ContainsKey and Find reuse an
        /// existing node when two groups share a localized string or two containers share a type.
        /// Set and group nodes left with no children are removed.
        /// </summary>
        private void FillTree(bool shortcutOnly)
        {
            this.m_treeView.Nodes.Clear();
            ClearShortcutPanel();

            this.txt_search.AutoCompleteCustomSource.Clear();

            // Refresh the tree
            m_treeView.SuspendLayout();

            // Gets one entry per added command node, as "Cmd (Group.A.B)", the format that
            // txt_search_KeyDown parses back.
            List<string> autocompletesource = new List<string>();

            // Get all commands and group them by commandContainer type
            foreach (var cmdGrp in Aphelion4.Application.CommandContainers.GroupBy(tuple => tuple.Item1))
            {
                var groupName = cmdGrp.Key.LocalizedString;
                TreeNode groupNode = new TreeNode();
                if (!m_treeView.Nodes.ContainsKey(groupName))
                {
                    groupNode = m_treeView.Nodes.Add(cmdGrp.Key.LocalizedString);
                    groupNode.Name = cmdGrp.Key.LocalizedString;
                }
                else
                {
                    groupNode = m_treeView.Nodes.Find(groupName, false).First();
                }

                foreach (var commandDict in cmdGrp)
                {
                    var commandSetName = commandDict.Item2.GetType().FullName;
                    TreeNode commandSetNode = new TreeNode();
                    if (!groupNode.Nodes.ContainsKey(commandSetName))
                    {
                        commandSetNode = groupNode.Nodes.Add(commandSetName);
                        commandSetNode.Name = commandSetName;
                    }
                    else
                    {
                        commandSetNode = groupNode.Nodes.Find(commandSetName, false).First();
                    }

                    // List commands
                    {
                        foreach (var command in commandDict.Item2.Commands)
                        {
                            // Starts from the filter flag. Each non-keyword event resets it, and
                            // the first event whose type name contains "Mouse" sets it to true and
                            // stops the loop. So [Key, Mouse] and [Mouse, Key] are both hidden,
                            // [Key] is shown, and a command with only keyword events is shown only
                            // when the filter is off.
                            bool mouseOnly = (shortcutOnly) ? true : false;
                            foreach (var input in command.InputEvents)
                            {
                                if (input.EventType != InputEventTypeEnum.ietKeyword)
                                {
                                    if (input.EventType.ToString().Contains("Mouse"))
                                    {
                                        mouseOnly = true;
                                        break;
                                    }
                                    else
                                    {
                                        mouseOnly = false;
                                    }
                                }
                            }

                            // A command is added only if it appears in some list of the command
                            // dictionary and no node with its name is already under this set, so
                            // repeated commands give one node.
                            if (!mouseOnly && Aphelion4.Application.Settings.Shortcuts.CommandsDictionary.Values.SelectMany(a => a).Contains(command) && !commandSetNode.Nodes.ContainsKey(command.Name.ToString()))
                            {
                                TreeNode commandNode = commandSetNode.Nodes.Add(command.Name.ToString());

                                // The Tag uses Name.Value while the node Name and Text use
                                // Name.ToString(). GetCommand looks up by the Tag.
                                commandNode.Tag = command.Name.Value;

                                commandNode.Name = command.Name.ToString();
                                autocompletesource.Add(string.Format("{2} ({0}.{1})", cmdGrp.Key.LocalizedString, commandDict.Item2.GetType().FullName, command.Name.ToString()));
                            }
                        }

                        if (commandSetNode.Nodes.Count == 0)
                            commandSetNode.Remove();
                    }
                }
                if (groupNode.Nodes.Count == 0)
                    groupNode.Remove();
            }
            this.txt_search.AutoCompleteCustomSource.AddRange(autocompletesource.ToArray());
            m_treeView.ResumeLayout();
        }

        /// <summary>
        /// Answering No cancels the selection change, so the captured shortcut and the current
        /// command stay in place.
        /// </summary>
        private void m_treeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (this.txt_newshort.Text != string.Empty)
            {
                if (MessageBox.Show("The shortcut was not validated. Are you sure you want to leave?",
                    "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Only level 2 nodes are commands. Selecting a group or set node empties and disables the
        /// right-hand panel.
        /// </summary>
        private void m_treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeView tree_tmp = sender as TreeView;
            TreeNode node_tmp = tree_tmp.SelectedNode;
            this.txt_searchReset();
            this.m_latestEvent = Keys.None;
            this.m_latestState = Keys.None;

            if (GetNodeLevel(node_tmp) == 2)
            {
                this.splitContainer1.Panel2.Enabled = true;
                List<Jaltevio.Commands.ICommand> Commands = GetCommand(node_tmp);
                LoadCommandEvent(Commands);
            }
            else
            {
                ClearShortcutPanel();
            }
        }

        /// <summary>
        /// Disables the whole right-hand panel. AfterSelect enables it again only for command
        /// nodes.
        /// </summary>
        private void ClearShortcutPanel()
        {
            this.cmb_short.Items.Clear();
            this.cmb_usedShort.Items.Clear();
            this.cmb_usedShort.Enabled = false;
            this.lbl_usedShort.Enabled = false;
            this.txt_newshort.Text = string.Empty;
            this.splitContainer1.Panel2.Enabled = false;
            this.lbl_shortWarning.Visible = false;
            this.lbl_cmdName.Text = string.Empty;
            this.lbl_cmdDescription.Text = string.Empty;
        }

        /// <summary>
        /// Expects at least one command. Name and description come from the first command, but
        /// every command's non-keyword events are listed, so a shortcut shared by several commands
        /// appears once per command. The first entry is selected when any exist.
        /// </summary>
        private void LoadCommandEvent(List<Jaltevio.Commands.ICommand> cmds)
        {
            this.cmb_short.Items.Clear();
            this.cmb_usedShort.Items.Clear();
            this.txt_newshort.Text = "";
            this.lbl_shortWarning.Visible = false;
            this.lbl_cmdName.Text = cmds[0].Name.ToString();
            if (cmds[0].Description != null)
                this.lbl_cmdDescription.Text = cmds[0].Description.ToString();
            else
                this.lbl_cmdDescription.Text = "";

            foreach (var cmd in cmds)
            {
                foreach (InputEvent evt in cmd.InputEvents)
                {
                    if (evt.EventType != InputEventTypeEnum.ietKeyword)
                    {
                        string Shortcut = KeysToString(evt.Key, evt.State.SpecialKeys);
                        this.cmb_short.Items.Add(Shortcut);
                    }
                }
            }
            if (this.cmb_short.Items.Count > 0)
                this.cmb_short.SelectedIndex = 0;
        }

        /// <summary>
        /// Counts the parents up to a root: a group node is 0, a set node is 1, and a command node
        /// is 2.
        /// </summary>
        private int GetNodeLevel(TreeNode node)
        {
            int level = 0;
            while ((node = node.Parent) != null)
                level++;
            return level;
        }

        /// <summary>
        /// The node's Tag holds the command name set in FillTree, and it is the key into the
        /// command dictionary.
        /// </summary>
        private List<Jaltevio.Commands.ICommand> GetCommand(TreeNode node)
        {
            Jaltevio.System.Collections.Generic.Dictionary<string, List<Jaltevio.Commands.ICommand>> dict = Application.Settings.Shortcuts.CommandsDictionary;
            List<Jaltevio.Commands.ICommand> commands;
            dict.TryGetValue(node.Tag.ToString(), out commands);
            return commands;
        }

        /// <summary>
        /// Convert Keys in string where modifier keys will be placed before all event key with separator '+'
        /// i.e. ctrl+shift+alt+a 
        /// </summary>
        private static string KeysToString(Keys eventKey, Keys modifierKeys)
        {
            //Special keys to remove if the event is for an event that contain special keys modifier(control/shift/alt)
            List<String> specialKeysToRemove = modifierKeys.ToString().Split(new string[] { ", " }, StringSplitOptions.None).ToList();

            // Modifiers come from the enum's flag formatting, so they stay joined by ", " and only
            // the key itself is appended with "+". Keys.None modifiers format as "None" and are
            // dropped. Example: key A with Control gives "Control+A".
            string evtKey = eventKey.ToString();
            //if the evtKey is a special keys
            if (eventKey == Keys.ControlKey)
            {
                // A modifier key pressed alone is reported with its own flag set. For ControlKey
                // with Control, removing "Control" leaves an empty modifier part, which is
                // filtered out, so the result is just "ControlKey".
                specialKeysToRemove.Remove("Control");
                evtKey = "ControlKey";
            }
            else if (eventKey == Keys.ShiftKey)
            {
                specialKeysToRemove.Remove("Shift");
                evtKey = "ShiftKey";
            }
            else if (eventKey == Keys.Menu)
            {
                specialKeysToRemove.Remove("Alt");
                evtKey = "AltKey";
            }

            //Remove and concat all keys needed for the current shortcut
            string Shortcut = String.Join("+",
                new List<String>()
                {
                    String.Join(", ",specialKeysToRemove),
                    evtKey
                }
                .Where(s => !string.IsNullOrEmpty(s) && s != "None"));
            return Shortcut;
        }

        /// <summary>
        /// Splitting on both "+" and ", " turns the text into single key names. These are compared
        /// as an unordered set with each settings key split on ','. Only the first matching
        /// settings key is used: the commands bound to it other than the selected one are listed
        /// and the overlap warning is shown.
        /// </summary>
        private void txt_newShort_KeyDown(object sender, KeyEventArgs e)
        {
            this.m_latestEvent = e.KeyCode;
            this.m_latestState = e.Modifiers;

            this.cmb_usedShort.Enabled = false;
            this.cmb_usedShort.Items.Clear();
            this.lbl_usedShort.Enabled = false;
            this.lbl_shortWarning.Visible = false;

            var keys = KeysToString(e.KeyCode, e.Modifiers)
                .Split(new string[] { "+", ", " }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var shrtct in Application.Settings.Shortcuts.Dictionary.Keys)
            {
                if (keys.OrderBy(t => t).SequenceEqual(shrtct.Split(',').OrderBy(t => t)))
                {
                    foreach (var cmd in Application.Settings.Shortcuts.Dictionary[shrtct])
                    {
                        // Compares by displayed name so that the selected command does not report
                        // itself as a conflict.
                        if (this.m_treeView.SelectedNode.Text != cmd.Name.ToString())
                            this.cmb_usedShort.Items.Add(cmd.Name.Value);
                    }

                    if (this.cmb_usedShort.Items.Count > 0)
                    {
                        this.cmb_usedShort.Enabled = true;
                        this.cmb_usedShort.SelectedIndex = 0;
                        this.cmb_usedShort.DropDownWidth = SetDropDownWidth(this.cmb_usedShort);
                        this.lbl_usedShort.Enabled = true;
                        this.lbl_shortWarning.Visible = true;
                    }
                    break;
                }
            }
            this.txt_newshort.Text = KeysToString(e.KeyCode, e.Modifiers);
        }

        /// <summary>
        /// Without IsInputKey, Tab, Shift+Tab and Ctrl+letter would not reach KeyDown, so they
        /// could not be captured as shortcuts.
        /// </summary>
        private void txt_newshort_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyData == Keys.Tab)
            {
                // The idea is to tell the system
                // that Keys.Tab is an input key.
                e.IsInputKey = true;
            }
            if (e.KeyData == (Keys.Tab | Keys.Shift))
            {
                // The idea is to tell the system
                // that Keys.Tab is an input key.
                e.IsInputKey = true;
            }

            if (e.Modifiers == Keys.Control && e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z)
            {
                e.IsInputKey = true;
            }
        }

        private void btn_assign_Click(object sender, EventArgs e)
        {
            // Requires a selected node and a captured key, so a click before any key is pressed
            // does nothing.
            if (this.m_treeView.SelectedNode == null || this.m_latestEvent == Keys.None)
                return;

            AddCurrentShortcut();
        }

        private void btn_remove_Click(object sender, EventArgs e)
        {
            // Needs a selected node and a listed shortcut chosen in the combo box.
            if (this.m_treeView.SelectedNode == null || this.cmb_short.Text == "")
                return;

            List<Jaltevio.Commands.ICommand> Commands = GetCommand(m_treeView.SelectedNode);
            // The whole shortcut text, modifiers included, is compared with each listed event's
            // text; the first match in each command is removed, and commands without it are
            // skipped.
            string shrtct = this.cmb_short.Text;
            foreach (var cmd in Commands)
            {
                var match = cmd.InputEvents.FirstOrDefault(k => k.EventType != InputEventTypeEnum.ietKeyword && KeysToString(k.Key, k.State.SpecialKeys) == shrtct);
                if (match != null)
                    cmd.InputEvents.Remove(match);
            }
            // Rebuilds the shortcut list from the commands so the removed entries disappear.
            LoadCommandEvent(Commands);
        }

        private void ckb_filterShortcut_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilding clears the tree, so the current selection and the right-hand panel are
            // reset as well.
            this.FillTree((sender as CheckBox).Checked);
            this.txt_searchReset();
        }

        private void txt_search_Enter(object sender, EventArgs e)
        {
            // A GrayText colour marks the placeholder. Only the placeholder is cleared on focus,
            // and text the user typed stays.
            if (this.txt_search.ForeColor == SystemColors.WindowText)
                return;

            this.txt_search.Text = "";
            this.txt_search.ForeColor = SystemColors.WindowText;
        }

        private void txt_search_Leave(object sender, EventArgs e)
        {
            // A blank or whitespace-only box gets the placeholder back when focus leaves.
            if (this.txt_search.Text.Trim() == "")
            {
                txt_searchReset();
            }
        }

        private void txt_searchReset()
        {
            this.txt_search.Text = "Search Command...";
            this.txt_search.ForeColor = SystemColors.GrayText;
        }

        private void txt_search_KeyDown(object sender, KeyEventArgs e)
        {
            // Parses the autocomplete format. "Cmd (Group.A.B)" gives the name "Cmd", the group
            // "Group" and the set "A.B", formed by joining every part after the first. It stops at
            // the first level whose node is not found.
            if (e.KeyData == Keys.Enter && txt_search.Text.Contains("("))
            {
                String cmdname = txt_search.Text.Split('(')[0].TrimEnd();
                String[] cmddetails = txt_search.Text.Split('(')[1].TrimEnd(')').Split('.');
                TreeNode cmdmodulenode = m_treeView.Nodes.Find(cmddetails[0], true).FirstOrDefault();
                if (cmdmodulenode == null)
                    return;
                TreeNode cmdgroupnode = cmdmodulenode.Nodes.Find(String.Join(".", cmddetails.Skip(1).ToArray()), true).FirstOrDefault();
                if (cmdgroupnode == null)
                    return;
                TreeNode cmdnode = cmdgroupnode.Nodes.Find(cmdname, true).FirstOrDefault();
                if (cmdnode == null)
                    return;
                cmdmodulenode.Expand();
                cmdgroupnode.Expand();
                // Setting SelectedNode raises BeforeSelect and AfterSelect, so the
                // unadded-shortcut prompt and the panel loading both run.
                m_treeView.SelectedNode = cmdnode;
            }
        }

        private void btn_reset_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show(Application.MainForm,
                Jaltevio.Library.LocalizedString("ds.All shortcuts will be reset to their default values. Proceed?"),
                Application.AssemblyProduct,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Information);
            if (res == DialogResult.Yes)
            {
                // The tree is rebuilt with the checkbox's current filter so that it shows the
                // restored shortcuts.
                Application.Settings.Shortcuts.ResetDefault();
                this.FillTree(this.ckb_filterShortcut.Checked);
                this.txt_searchReset();
            }
        }

        /// <summary>
        /// Measures each item's text with a temporary Label's PreferredWidth and returns the
        /// widest. It returns 0 for an empty list, but it is only called when items exist.
        /// </summary>
        private int SetDropDownWidth(ComboBox myCombo)
        {
            int maxWidth = 0;
            int temp = 0;
            Label label1 = new Label();

            foreach (var obj in myCombo.Items)
            {
                label1.Text = obj.ToString();
                temp = label1.PreferredWidth;
                if (temp > maxWidth)
                {
                    maxWidth = temp;
                }
            }
            label1.Dispose();
            return maxWidth;
        }

        private void AddCurrentShortcut()
        {
            List<Jaltevio.Commands.ICommand> Commands = GetCommand(m_treeView.SelectedNode);
            // Built from the captured modifiers and key as a key-down event.
            Jaltevio.Windows.InputEvent inputEvent = new Jaltevio.Windows.InputEvent(new Jaltevio.Windows.InputState(m_latestState), true, KeyEventTypeEnum.ketDown, m_latestEvent);
            // The duplicate check uses only the first command's list. Otherwise the same event
            // object is added to every command that shares the name.
            if (Commands[0].InputEvents.Contains(inputEvent))
            {
                MessageBox.Show(Application.MainForm, Jaltevio.Library.LocalizedString("This shortcut already exists for this command"), Application.AssemblyProduct, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                foreach (var cmd in Commands)
                    cmd.InputEvents.Add(inputEvent);
                this.m_latestEvent = Keys.None;
                this.m_latestState = Keys.None;
                LoadCommandEvent(Commands);
            }
        }

        #endregion
    }
}
