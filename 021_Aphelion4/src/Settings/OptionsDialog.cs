/*
 * Shows the options pages in a modal dialog, with a toolbar holding one button per visible page
 * and a panel that hosts the selected page. Pages refuses any item that is not a Control.
 * ShowDialog rebuilds the toolbar each time it opens, links each page to its button through their
 * Tag properties, and leaves out administrator-only pages unless the administration tool is logged
 * in. Clicking a button sets CurrentPage, which moves the highlight, refreshes the page and swaps
 * it into the panel. OK, Cancel and Escape set DialogResult and hide the form.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Jaltevio;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

#endregion // Using Directives

#pragma warning disable
#region Aphelion4.Settings.OptionsDialog

namespace Aphelion4.Settings
{
    public class OptionsDialog : Form
    {
        #region Public

        /// <summary>
        /// The ItemAdding handler wired in the constructor rejects non-Control items, and the later
        /// casts to Control depend on that.
        /// </summary>
        StrongCollection<IOptionsPage> m_pages = new StrongCollection<IOptionsPage>();

        public ICollection<IOptionsPage> Pages
        {
            get
            {
                return m_pages;
            }
        }

        IOptionsPage m_currentPage;

        public IOptionsPage CurrentPage
        {
            get
            {
                return m_currentPage;
            }
            set
            {
                // Assigning the page that is already current does nothing, so the page is not
                // refreshed again.
                if (value == m_currentPage)
                    return;

                // Clears the highlight on the outgoing page's button; only pages that ShowDialog
                // has given a button carry that Tag link.
                if (m_currentPage != null && m_currentPage is Control control && control.Tag is ToolStripButton)
                    SelectButton(control.Tag as ToolStripButton, false);

                m_currentPage = value;

                if (m_currentPage != null)
                {
                    if (m_currentPage is Control control1 && control1.Tag is ToolStripButton)
                        SelectButton(control1.Tag as ToolStripButton, true);

                    // The page is refreshed each time it becomes current, before it is shown.
                    m_currentPage.UpdateContent();

                    // The panel holds only the current page; Controls.Clear removes the previous
                    // page without disposing it.
                    m_panel.Controls.Clear();
                    m_panel.Controls.Add(m_currentPage as Control);
                    (m_currentPage as Control).Focus();
                }
            }
        }

        public new DialogResult ShowDialog(IWin32Window owner)
        {
            // The title reflects whether the administration tool is logged in at the moment the
            // dialog opens.
            Text = Application.AdministrationTool.Logged ? Jaltevio.Library.LocalizedString("Aphelion4.Settings.OptionsDialog.Options (Administrator Mode)") : Jaltevio.Library.LocalizedString("Aphelion4.Settings.OptionsDialog.Options (Simple User Mode)");

            // Removes the buttons from the previous opening, so pages are not listed twice and the
            // visible set follows the current login state.
            m_toolStrip.Items.Clear();

            foreach (IOptionsPage page in Pages)
            {
                // Administrator-only pages get no button unless an administrator is logged in.
                if (!page.IsAdministratorOnly || Application.AdministrationTool.Logged)
                {
                    page.UpdateContent();

                    ToolStripButton button = new ToolStripButton(page.PageName.LocalizedString, page.Image);
                    button.TextImageRelation = TextImageRelation.ImageAboveText;
                    // This is a two-way link: the button's Tag finds the page on click, and the
                    // page's Tag finds its button for highlighting.
                    button.Tag = page;
                    (page as Control).Tag = button;
                    (page as Control).Dock = DockStyle.Fill;
                    m_toolStrip.Items.Add(button);
                }
            }

            // If no page was made current before opening, nothing is selected.
            if (m_currentPage != null)
            {
                // Select first non-administrator page if needed
                if (m_currentPage.IsAdministratorOnly && !Application.AdministrationTool.Logged)
                {
                    foreach (IOptionsPage page in m_pages)
                    {
                        if (!page.IsAdministratorOnly)
                        {
                            CurrentPage = page;
                            break;
                        }
                    }
                }

                // The toolbar was just rebuilt with new buttons, so the current page's button has
                // to be highlighted again even when CurrentPage did not change.
                SelectButton((m_currentPage as Control).Tag as ToolStripButton, true);
                (m_currentPage as Control).Focus();
            }

            // Because this method hides ShowDialog with new rather than overriding it, the
            // preparation above runs only when the call goes through an OptionsDialog reference.
            return base.ShowDialog(owner);
        }

        #endregion

        #region Windows.Forms.Designer

        StrongCollection<ToolStripButton> m_buttons = new StrongCollection<ToolStripButton>();

        private IContainer components;
        private Button m_buttonOK;
        private Button m_buttonCancel;
        private ToolStrip m_toolStrip;
        private ToolStripButton m_dummyButton;
        private Panel m_panel;

        public OptionsDialog()
        {
            InitializeComponent();

            // Removes the placeholder button that the designer adds to the toolbar.
            m_toolStrip.Items.Clear();

            m_pages.MinimizeEvents = false;
            m_pages.ItemAdding += new CollectionEventHandler(OnPagesItemAdding);
            m_toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(OnToolStripItemClicked);

            Helper.SetHelp(this, "Documentation.Settings.Options");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsDialog));
            m_buttonOK = new Button();
            m_buttonCancel = new Button();
            m_toolStrip = new ToolStrip();
            m_dummyButton = new ToolStripButton();
            m_panel = new Panel();
            m_toolStrip.SuspendLayout();
            SuspendLayout();
            // 
            // m_buttonOK
            // 
            resources.ApplyResources(m_buttonOK, "m_buttonOK");
            m_buttonOK.Name = "m_buttonOK";
            m_buttonOK.UseVisualStyleBackColor = true;
            m_buttonOK.Click += new EventHandler(OnButtonOKClick);
            // 
            // m_buttonCancel
            // 
            resources.ApplyResources(m_buttonCancel, "m_buttonCancel");
            m_buttonCancel.DialogResult = DialogResult.Cancel;
            m_buttonCancel.Name = "m_buttonCancel";
            m_buttonCancel.UseVisualStyleBackColor = true;
            m_buttonCancel.Click += new EventHandler(OnButtonCancelClick);
            // 
            // m_toolStrip
            // 
            m_toolStrip.BackColor = SystemColors.Info;
            m_toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            m_toolStrip.ImageScalingSize = new Size(48, 48);
            m_toolStrip.Items.AddRange(new ToolStripItem[] { m_dummyButton });
            resources.ApplyResources(m_toolStrip, "m_toolStrip");
            m_toolStrip.Name = "m_toolStrip";
            // 
            // m_dummyButton
            // 
            resources.ApplyResources(m_dummyButton, "m_dummyButton");
            m_dummyButton.Name = "m_dummyButton";
            // 
            // m_panel
            // 
            resources.ApplyResources(m_panel, "m_panel");
            m_panel.Name = "m_panel";
            // 
            // OptionsDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_panel);
            Controls.Add(m_toolStrip);
            Controls.Add(m_buttonCancel);
            Controls.Add(m_buttonOK);
            MinimizeBox = false;
            Name = "OptionsDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            m_toolStrip.ResumeLayout(false);
            m_toolStrip.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape sets Cancel and hides the form, and the key is still passed on to the base
            // handling afterwards.
            if (keyData == Keys.Escape)
            {
                DialogResult = DialogResult.Cancel;
                Hide();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        void OnPagesItemAdding(object sender, ICollectionEventArgs e)
        {
            if (!(e.Item is Control))
            {
                // Refuses the add and gives a localized reason when the page is not a Control.
                e.AllowChange = false;
                e.DenialDescription = Jaltevio.Library.LocalizedString("Option Page must be derived from class Control");
            }
        }

        void OnToolStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The clicked button's Tag holds the page that ShowDialog attached to it.
            CurrentPage = (e.ClickedItem as ToolStripButton).Tag as IOptionsPage;
        }

        void OnButtonOKClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Hide();
        }

        void OnButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Hide();
        }

        #endregion

        #region Private

        void SelectButton(ToolStripButton button, bool selected)
        {
            // A highlighted button uses the active caption gradient colour; otherwise the
            // background goes back to transparent.
            button.BackColor = selected ?
            Color.FromKnownColor(KnownColor.GradientActiveCaption) :
            Color.Transparent;
        }

        #endregion
    }
}

#endregion // Aphelion4.Settings.OptionsDialog
#pragma warning restore
