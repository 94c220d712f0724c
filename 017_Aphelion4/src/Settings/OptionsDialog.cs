/*
 * Hosts a set of option pages in a modal form. Pages added to Pages must be Controls, and each
 * call to ShowDialog builds one toolbar button for each page the current user may see, linking
 * page and button through each other's Tag. Clicking a button sets CurrentPage, which puts that
 * page in the panel and highlights its button. OK, Cancel and Escape only set DialogResult and
 * hide the form; the dialog itself never calls a page's Apply or Cancel.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


using Jaltevio;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Collections.Generic;

namespace Aphelion4.Settings
{
	/// <summary>
	/// Form displayed to modify the application settings
	/// </summary>
	public partial class OptionsDialog:
		Form
	{
		/// <summary>
		/// The collection of option pages
		/// </summary>
		public Jaltevio.System.Collections.Generic.ICollection<IOptionsPage> Pages
		{
			get { return m_pages; }
		}

		private StrongCollection<IOptionsPage> m_pages = new StrongCollection<IOptionsPage>();
		private StrongCollection<ToolStripButton> m_buttons = new StrongCollection<ToolStripButton>();
		private IOptionsPage m_currentPage = null;

		/// <summary>
		/// Options page shown
		/// </summary>
		public IOptionsPage CurrentPage
		{
			get { return m_currentPage; }
			set
			{
				// Setting the same page again does nothing, so UpdateContent and the panel swap
				// run only on a real change.
				if (value == m_currentPage) return;
				if (m_currentPage != null)
				{
					// Tag holds a button only once ShowDialog has linked the page; before that,
					// highlighting is skipped.
					if ((m_currentPage as Control).Tag is ToolStripButton)
					{
						SelectButton((m_currentPage as Control).Tag as ToolStripButton, false);
					}
				}
				m_currentPage = value;
				if (m_currentPage != null)
				{
					if ((m_currentPage as Control).Tag is ToolStripButton)
					{
						SelectButton((m_currentPage as Control).Tag as ToolStripButton, true);
					}
					// Refreshes the page before showing it, e.g. MeasurementsOptionsPage enables
					// its views from the administrator flag here.
					m_currentPage.UpdateContent();
					// Clearing first keeps exactly one page in the panel.
					m_panel.Controls.Clear();
					m_panel.Controls.Add(m_currentPage as Control);
					(m_currentPage as Control).Focus();
				}
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public OptionsDialog()
		{
			InitializeComponent();
			// Removes the designer's placeholder button; the real buttons are created in
			// ShowDialog.
			m_toolStrip.Items.Clear();
			m_pages.MinimizeEvents = false;
			m_pages.ItemAdding +=new CollectionEventHandler(OnPagesItemAdding);
			m_toolStrip.ItemClicked += new ToolStripItemClickedEventHandler(OnToolStripItemClicked);

			Aphelion4.Helper.SetHelp(this, "Documentation.Settings.Options");
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Escape behaves like Cancel, and base processing still runs afterwards.
			if (keyData == (Keys.Escape))
			{
				DialogResult = DialogResult.Cancel;
				this.Hide();
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		void OnPagesItemAdding(object sender, ICollectionEventArgs e)
		{
			// Rejecting items that are not Controls keeps the casts to Control elsewhere in this
			// class valid.
			if (!(e.Item is Control))
			{
				e.AllowChange = false;
				e.DenialDescription = Library.LocalizedString("Option Page must be derived from class Control");
			}

		}

		/// <summary>
		/// Shows the dialog as a modal window
		/// </summary>
		/// <param name="owner">
		/// Owner of the modal window
		/// </param>
		/// <returns>
		/// DialogResult.OK or DialongResult.Cancel
		/// </returns>
		public new DialogResult ShowDialog(IWin32Window owner)
		{

			Text = Application.AdministrationTool.Logged ? Library.LocalizedString("Aphelion4.Settings.OptionsDialog.Options (Administrator Mode)") : Library.LocalizedString("Aphelion4.Settings.OptionsDialog.Options (Simple User Mode)");
			// Buttons are rebuilt on every show, so a change in login state between shows changes
			// which pages are listed.
			m_toolStrip.Items.Clear();

			foreach (IOptionsPage page in Pages)
			{
				// Administrator-only pages get no button while no administrator is logged in.
				if (page.IsAdministratorOnly && !Application.AdministrationTool.Logged)
				{ }
				else
				{
					page.UpdateContent();
					ToolStripButton button = new ToolStripButton(page.PageName.LocalizedString, page.Image);
					button.TextImageRelation = TextImageRelation.ImageAboveText;
					button.Tag = page;
					(page as Control).Tag = button;
					(page as Control).Dock = DockStyle.Fill;
					m_toolStrip.Items.Add(button);
				}
			}
			if (m_currentPage != null)
			{
				// A hidden current page is replaced by the first page in Pages that is not
				// administrator-only.
				if (m_currentPage.IsAdministratorOnly && !Application.AdministrationTool.Logged)
				{
					foreach (IOptionsPage op in m_pages)
					{
						if (!op.IsAdministratorOnly)
						{
							CurrentPage = op;
							break;
						}
					}
				}
				// The buttons are new objects on each show, and the CurrentPage setter returns
				// early for an unchanged page, so the highlight must be set here.
				SelectButton((m_currentPage as Control).Tag as ToolStripButton, true);
				(m_currentPage as Control).Focus();
			}
			return base.ShowDialog(owner);
		}

		void OnToolStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// The button's Tag holds the page it was built for in ShowDialog.
			CurrentPage = (e.ClickedItem as ToolStripButton).Tag as IOptionsPage;
		}

		void OnButtonOKClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			this.Hide();
		}

		void OnButtonCancelClick(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			this.Hide();
		}

		void SelectButton(ToolStripButton button, bool selected)
		{
			button.BackColor = selected ? Color.FromKnownColor(KnownColor.GradientActiveCaption) : Color.Transparent;
		}
	}
}
