/*
 * Lets the user browse commands in a three-level tree (component, container type, command), view
 * each command's key shortcuts, and add or remove them. FillTree builds the tree from
 * Application.CommandContainers, keeping only commands found in the shortcuts CommandsDictionary,
 * and fills the search box's autocomplete list. Selecting a command node loads every command
 * stored under that name into the right-hand panel. Keys pressed in the capture box are held in
 * m_latestEvent and m_latestState and checked against the shortcut Dictionary for conflicts.
 * Assign and remove edit the InputEvents lists of those commands directly; Apply only offers to
 * assign a captured but unassigned shortcut.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.Commands;
using Jaltevio.Windows;

namespace Aphelion4.Settings
{
    /// <summary>
    /// User interface control that gives access to the settings/options of the Aphelion application
    /// </summary>
    public partial class ShortcutsOptionsPage : System.Windows.Forms.UserControl, IOptionsPage
    {
        LIString m_pageName = new LIString("OptionsPage.Shortcuts");
        /// <summary>
        /// Name of the page
        /// </summary>
        public Jaltevio.System.LIString PageName { get { return m_pageName; } }

        /// <summary>
        /// Image used to represent the page
        /// </summary>
        public Image Image { get { return global::Aphelion4.Properties.Resources.settings_shortcuts48; } }

        /// <summary>
        /// Filter state used at construction and by UpdateContent, which writes it back into the
        /// checkbox; it is only ever assigned false here.
        /// </summary>
        private bool m_defaultShortcutOnly = false;

        private bool m_administratorMode;

        /// <summary>
        /// Last key code and modifiers captured in the capture box. Keys.None (0) means nothing is
        /// captured, which btn_assign_Click tests; both are cleared on every tree selection and
        /// after a successful add.
        /// </summary>
        private Keys m_latestState;
        private Keys m_latestEvent;

        /// <summary>
        /// Only some pages are administrator pages
        /// </summary>
        public bool IsAdministratorOnly { get { return false; } }

        /// <summary>
        /// True if we are in administrator mode
        /// </summary>
        public bool AdministratorMode { set { if (this.m_administratorMode != value) { this.m_administratorMode = value; } } }



        public ShortcutsOptionsPage()
        {
            // The controls must exist before FillTree and txt_searchReset touch the tree and
            // search box.
            InitializeComponent();
            FillTree(m_defaultShortcutOnly);
            txt_searchReset();

            btn_remove.Image = (Image)Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Delete") as Bitmap;
            btn_assign.Image = (Image)Jaltevio.UI.One.Library.ResourceManager.GetObject("Object_Validate") as Bitmap;
        }

        /// <summary>
        /// Updates the content of this page with the appropriate values
        /// </summary>
        public void UpdateContent()
        {
            ClearShortcutPanel();
            FillTree(m_defaultShortcutOnly);
            // If this changes the checked state, CheckedChanged fires and the tree is rebuilt a
            // second time.
            ckb_filterShortcut.Checked = m_defaultShortcutOnly;
            txt_searchReset();
        }



        /// <summary>
        /// Save the modifications
        /// </summary>
        public void Apply()
        { 
            // ClearShortcutPanel and LoadCommandEvent both empty this text, so it is non-empty
            // only after a key capture that was not yet assigned, or one rejected as a duplicate.
            if(txt_newshort.Text != string.Empty)
            {
                if(MessageBox.Show("Your last shortcut was not validated. Do you want to validate it?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    AddCurrentShortcut();

            }
        }



        /// <summary>
        /// Cancel the modifications
        /// </summary>
        public void Cancel()
        {
            // Nothing to cancel
        }


        /// <summary>
        /// Node Names act as lookup keys, so repeated components or container types merge into one
        /// node. Command nodes carry command.Name.Value in Tag, which GetCommand uses as the
        /// dictionary key.
        /// </summary>
        private void FillTree(bool shortcutOnly)
        {
            m_treeView.Nodes.Clear();
            ClearShortcutPanel();
            txt_search.AutoCompleteCustomSource.Clear();

            m_treeView.SuspendLayout();
            var listOfCommand = new List<string>();

            // Different group keys can share a LocalizedString, which is why the node is looked up
            // before it is added.
            var groupedContainer = Application.CommandContainers.GroupBy(tuple => tuple.Item1);
            foreach (var group in groupedContainer)
            {
                // First level: which componant
                var path1 = group.Key.LocalizedString;                                                                                // Path
                var node1 = new System.Windows.Forms.TreeNode();
                if (!m_treeView.Nodes.ContainsKey(path1))                                                                            // Contains key
                {
                    node1 = m_treeView.Nodes.Add(group.Key.LocalizedString);
                    node1.Name = group.Key.LocalizedString;
                }
                else
                {
                    node1 = m_treeView.Nodes.Find(path1, false).First();
                }


                // Second level: command container type
                // Third level: commands
                foreach (var subTuple in group)
                {

                    var path2 = subTuple.Item2.GetType().FullName;
                    var node2 = new System.Windows.Forms.TreeNode();                                                                 // Path
                    if (!node1.Nodes.ContainsKey(path2))                                                                             // Contains key
                    {
                        node2 = node1.Nodes.Add(path2);
                        node2.Name = path2;
                    }
                    else
                    {
                        node2 = node1.Nodes.Find(path2, false).First();
                    }

                    foreach (var command in subTuple.Item2.Commands)
                    {
                        // True means the command is hidden. With shortcutOnly set, a command
                        // starts hidden and is shown once it has a non-None event. Any event whose
                        // type name contains "Mouse" hides it and stops the scan. Example: events
                        // [KeyDown, MouseDown] give false and then true, so the command is hidden.
                        var resultCommand = false;
                        if (shortcutOnly) resultCommand = true;                                                        // We don't show commands with no shortcut when shortcutOnly is true
                        foreach (InputEvent k in command.InputEvents)
                        {
                            if (k.EventType != InputEventTypeEnum.None)
                            {
                                if (k.EventType.ToString().Contains("Mouse"))
                                {
                                    resultCommand = true;
                                    break;
                                }
                                resultCommand = false;
                            }
                        }

                        if (!resultCommand)
                            if ((Application.Settings.Shortcuts.CommandsDictionary.Values.SelectMany(a => a).Contains(command) && !node2.Nodes.ContainsKey(command.Name.ToString())))
                            {
                                var node3 = node2.Nodes.Add(command.Name.ToString());
                                node3.Tag = command.Name.Value;
                                node3.Name = command.Name.ToString();
                                // Produces "Name (Component.Type.Full.Name)", for example "Copy
                                // (Main.Ns.Type)". txt_search_KeyDown parses this format back into
                                // tree lookups.
                                listOfCommand.Add(string.Format("{2} ({0}.{1})", group.Key.LocalizedString, subTuple.Item2.GetType().FullName, command.Name.ToString()));
                            }
                    }
                    // Containers and components left without visible commands are pruned.
                    if (node2.Nodes.Count == 0) node2.Remove();//if there aren't node in the node2, remove it for a better informational view.
                }
                if (node1.Nodes.Count == 0) node1.Remove();
            }
            txt_search.AutoCompleteCustomSource.AddRange(listOfCommand.ToArray());
            m_treeView.ResumeLayout();
        }

        private void m_treeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (txt_newshort.Text != string.Empty)
            {
                if (MessageBox.Show("The shortcut was not validated. Are you sure you want to leave?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    // Cancelling keeps the current command and its pending capture.
                    e.Cancel = true;
                }
            }
        }

        private void m_treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            System.Windows.Forms.TreeNode selectedNode = (sender as TreeView).SelectedNode;
            txt_searchReset();
            // Clearing the capture stops a key captured for the previous command from being
            // assigned to the new one.
            m_latestEvent = Keys.None;
            m_latestState = Keys.None;
            // Roots are level 0, so level 2 is a command node, the only kind with a Tag.
            if (GetNodeLevel(selectedNode) == 2)
            {
                splitContainer1.Panel2.Enabled = true;
                List<ICommand> cmdlist = GetCommand(selectedNode);
                LoadCommandEvent(cmdlist);
            }
            else
            {
                ClearShortcutPanel();
            }
        }

        /// <summary>
        /// Disables the whole right-hand panel, so its buttons and capture box cannot be used until
        /// a command node is selected.
        /// </summary>
        private void ClearShortcutPanel()
        {
            cmb_short.Items.Clear();
            cmb_usedShort.Items.Clear();
            cmb_usedShort.Enabled = false;
            lbl_usedShort.Enabled = false;
            txt_newshort.Text = string.Empty;
            splitContainer1.Panel2.Enabled = false;
            lbl_shortWarning.Visible = false;
            lbl_cmdName.Text = string.Empty;
            lbl_cmdDescription.Text = string.Empty;
        }


        /// <summary>
        /// Expects a non-empty list. The name and description come from the first command, but
        /// shortcuts are listed from every command. Two commands that each have Ctrl+S therefore
        /// give two "Control+S" entries.
        /// </summary>
        private void LoadCommandEvent(List<ICommand> cmds)
        {
            cmb_short.Items.Clear();
            cmb_usedShort.Items.Clear();
            txt_newshort.Text = "";
            lbl_shortWarning.Visible = false;
            lbl_cmdName.Text = cmds[0].Name.ToString();
            if (cmds[0].Description != null)
                lbl_cmdDescription.Text = (cmds[0].Description).ToString();
            else
                lbl_cmdDescription.Text = "";

            foreach (var cmd in cmds)
            {
                foreach (InputEvent key in cmd.InputEvents)
                {
                    if (key.EventType != InputEventTypeEnum.None)
                    {
                        string stringKeys = KeysToString(key.Key, key.State.SpecialKeys);
                        cmb_short.Items.Add(stringKeys);
                    }
                }
            }

            // Selecting the first entry gives cmb_short.Text a value for btn_remove_Click.
            if (cmb_short.Items.Count > 0) cmb_short.SelectedIndex = 0;

        }

        private int GetNodeLevel(System.Windows.Forms.TreeNode node)
        {
            int count = 0;
            while ((node = node.Parent) != null)
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// Node Tag is set only on command nodes, so callers must pass one. cmdList stays null when
        /// the name is not in the dictionary.
        /// </summary>
        private List<ICommand> GetCommand(System.Windows.Forms.TreeNode node)
        {
            Application.Settings.Shortcuts.CommandsDictionary.TryGetValue(node.Tag.ToString(), out List<ICommand> cmdList);

            return cmdList;
        }


        /// <summary>
        /// This method converts Keys to a readable string representation.
        /// For ctrl+shift+alt+x it returns 'Shift, Control, Alt+X'
        /// </summary>
        private static string KeysToString(Keys eventKey, Keys modifierKeys)
        {
            // Keys.ToString on a flags value gives a comma-separated list, split here into
            // modifier names. An empty modifier set yields "None", which the final filter drops.
            var modifiers = modifierKeys.ToString().Split(new string[] { ", " }, StringSplitOptions.None).ToList();
            var eventKeyAsString = eventKey.ToString();

            // A lone modifier press reports both the key and its modifier flag. Example:
            // ControlKey with Control drops "Control", leaving only "ControlKey", instead of
            // "Control+ControlKey".
            if (eventKey == Keys.ControlKey)
            {
                modifiers.Remove(Keys.Control.ToString());
                eventKeyAsString = "ControlKey";
            }
            else if (eventKey == Keys.ShiftKey)
            {
                modifiers.Remove(Keys.Shift.ToString());
                eventKeyAsString = "ShiftKey";
            }
            else if (eventKey == Keys.Menu)
            {
                modifiers.Remove(Keys.Alt.ToString());
                eventKeyAsString = "AltKey";
            }

            // Example: (Keys.S, Keys.Control) gives "Control+S"; (Keys.S, Keys.None) gives "S".
            return string.Join("+", new List<string> { string.Join(", ", modifiers), eventKeyAsString }
                                .Where(s => !string.IsNullOrEmpty(s) && s != "None")
            );
        }



        /// <summary>
        /// Each key-down overwrites the capture, so holding Ctrl and then pressing S first records
        /// "ControlKey" and then "Control+S".
        /// </summary>
        private void txt_newShort_KeyDown(object sender, KeyEventArgs e)
        {
            m_latestEvent = e.KeyCode;
            m_latestState = e.Modifiers;

            cmb_usedShort.Enabled = false;
            cmb_usedShort.Items.Clear();
            lbl_usedShort.Enabled = false;
            lbl_shortWarning.Visible = false;

            // The display string is split into tokens and compared order-free with each Dictionary
            // key split on ','. Example: "Shift, Control+S" gives [Shift, Control, S], sorted
            // [Control, S, Shift]. Key tokens are not trimmed, so any spaces must match exactly.
            string[] orderShortcutsList = KeysToString(e.KeyCode, e.Modifiers).Split(new[] { "+", ", " }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var key in Application.Settings.Shortcuts.Dictionary.Keys)
            {
                if (orderShortcutsList.OrderBy(t => t).SequenceEqual(key.Split(',').OrderBy(t => t)))
                {
                    foreach (var command in Application.Settings.Shortcuts.Dictionary[key])
                    {
                        // Commands whose name matches the selected node's text are left out, so
                        // the selected command is not reported as a conflict with itself.
                        if (m_treeView.SelectedNode.Text != command.Name.ToString())
                            cmb_usedShort.Items.Add(command.Name.Value);
                    }
                    if (cmb_usedShort.Items.Count > 0)
                    { //the command can be used for other command/event
                        cmb_usedShort.Enabled = true;
                        cmb_usedShort.SelectedIndex = 0;

                        cmb_usedShort.DropDownWidth = SetDropDownWidth(cmb_usedShort);
                        lbl_usedShort.Enabled = true;
                        lbl_shortWarning.Visible = true;
                    }
                    // Only the first matching key is examined.
                    break;
                }

            }

            txt_newshort.Text = KeysToString(e.KeyCode, e.Modifiers);
        }




        private void txt_newshort_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Marking these as input keys lets Tab, Shift+Tab and Ctrl+letter reach
            // txt_newShort_KeyDown as capturable keys instead of being handled by the form first.
            if (e.KeyData == Keys.Tab || e.KeyData == (Keys.Shift | Keys.Tab))//prevent focus loss with Tab key
            {
                e.IsInputKey = true;
            }
            if ((e.Modifiers == Keys.Control) && ((int)e.KeyCode >= (int)Keys.A) && ((int)e.KeyCode <= (int)Keys.Z))
            { //allow CTRL + letter combined keys // this problem is caused by .NET reserved keys.
                e.IsInputKey = true;
            }
        }

        private void btn_assign_Click(object sender, EventArgs e)
        {
            // A capture of 0 (Keys.None) means no key was recorded since the last selection or
            // add.
            if (m_treeView.SelectedNode == null || m_latestEvent == 0) return;

            AddCurrentShortcut();
        }

        private void btn_remove_Click(object sender, EventArgs e)
        {
            // cmb_short.Text is empty when the command has no shortcuts.
            if (m_treeView.SelectedNode == null || cmb_short.Text == "") return;

            List<ICommand> cmdlist = GetCommand(m_treeView.SelectedNode);
            // The whole shortcut text, modifiers included, is compared with each event's text;
            // the first match in each command is removed, and commands without it are skipped.
            var removeKeys = cmb_short.Text;
            foreach (var cmd in cmdlist)
            {
                var matches = cmd.InputEvents.Where(k => k.EventType != InputEventTypeEnum.None && KeysToString(k.Key, k.State.SpecialKeys) == removeKeys).Take(1).ToList();
                foreach (var match in matches)
                    cmd.InputEvents.Remove(match);
            }

            // Reloading rebuilds the list from the edited InputEvents and clears the capture text.
            LoadCommandEvent(cmdlist);
        }

        private void ckb_filterShortcut_CheckedChanged(object sender, EventArgs e)
        {
            // FillTree clears the tree and the right-hand panel, so the current selection is lost.
            FillTree(((CheckBox)sender).Checked);
            txt_searchReset();
        }

        private void txt_search_Enter(object sender, EventArgs e)
        {
            // GrayText marks the placeholder, so only the placeholder is wiped on entry, never
            // text the user typed.
            if (txt_search.ForeColor == SystemColors.WindowText)
            {
                return;
            }

            txt_search.Text = "";
            txt_search.ForeColor = SystemColors.WindowText;

        }

        private void txt_search_Leave(object sender, EventArgs e)
        {
            if (txt_search.Text.Trim() == "")
            {
                txt_searchReset();
            }
        }
        private void txt_searchReset()
        {
            txt_search.Text = "Search Command...";
            txt_search.ForeColor = SystemColors.GrayText;
        }

        /// <summary>
        /// Expects an autocomplete entry. Example: "Copy (Main.Ns.Type)" gives commandID "Copy" and
        /// containerID [Main, Ns, Type]. The first segment names the component node; the rest,
        /// re-joined as "Ns.Type", names the container node.
        /// </summary>
        private void txt_search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                string[] searchParts = txt_search.Text.Split('(');
                if (searchParts.Length < 2) return;
                string commandID = searchParts[0].TrimEnd();
                string[] containerID = searchParts[1].TrimEnd(')').Split('.');
                System.Windows.Forms.TreeNode root1 = m_treeView.Nodes.Find(containerID[0], true).FirstOrDefault();
                System.Windows.Forms.TreeNode root2 = root1?.Nodes.Find(string.Join(".", containerID.Skip(1).ToArray()), true).FirstOrDefault();
                System.Windows.Forms.TreeNode node = root2?.Nodes.Find(commandID, true).FirstOrDefault();
                // Nothing is selected unless all three levels are found.
                if (node == null) return;
                root1.Expand();
                root2.Expand();
                // Selecting the node raises BeforeSelect and AfterSelect, so the pending-shortcut
                // prompt and panel load still apply.
                m_treeView.SelectedNode = node;
            }

        }

        private void btn_reset_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Application.MainForm, Jaltevio.Library.LocalizedString("ds.All shortcuts will be reset to their default values. Proceed?"), Application.AssemblyProduct, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
            {
                // The tree is rebuilt with the current filter so it shows the restored shortcuts.
                Application.Settings.Shortcuts.ResetDefault();
                FillTree(ckb_filterShortcut.Checked);
                txt_searchReset();
            }
        }

        /// <summary>
        /// Returns the widest preferred width of the items, measured with a throwaway Label, or 0
        /// for an empty list; it is called only when items exist.
        /// </summary>
        private int SetDropDownWidth(ComboBox myCombo)
        {
            int maxLength = 0;
            int current = 0;
            Label aux = new Label();
            foreach (var item in myCombo.Items)
            {
                aux.Text = item.ToString();
                current = aux.PreferredWidth;
                if (current > maxLength)
                {
                    maxLength = current;
                }
            }
            aux.Dispose();
            return maxLength;
        }
        /// <summary>
        /// Requires a selected command node. The duplicate check uses only the first command's list
        /// and InputEvent equality. The same new event instance is then added to every command
        /// under the name.
        /// </summary>
        private void AddCurrentShortcut()
        {
            List<ICommand> cmdlist = GetCommand(m_treeView.SelectedNode);
            InputEvent newInput = new InputEvent(new InputState(m_latestState), true, KeyEventTypeEnum.KeyDown, m_latestEvent);
            if (cmdlist[0].InputEvents.Contains(newInput))
            {
                MessageBox.Show(Application.MainForm, Jaltevio.Library.LocalizedString("This shortcut already exists for this command"), Application.AssemblyProduct, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (var cmd in cmdlist)
            {
                cmd.InputEvents.Add(newInput);
            }
            // Resetting the capture and reloading empties the capture box, so Apply and
            // BeforeSelect stop prompting.
            m_latestEvent = Keys.None;
            m_latestState = Keys.None;
            LoadCommandEvent(cmdlist);
        }
    }
}
