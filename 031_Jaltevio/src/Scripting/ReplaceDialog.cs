using Jaltevio.System;
using System;
using System.Windows.Forms;

namespace Jaltevio.Scripting
{
    public partial class ReplaceDialog : Form
    {
        /// <summary>
        /// Search and replacement histories are kept apart. Each drop-down shows its own strings
        /// newest first, because each new one is inserted at its top.
        /// </summary>
        private StringCollection m_recentSearchStrings;
        private StringCollection m_recentReplaceStrings;
        private WeakMulticastDelegate m_find;
        private WeakMulticastDelegate m_replace;
        private WeakMulticastDelegate m_replaceAll;

        /// <summary>
        /// Gets or sets the search string.
        /// </summary>
        public string SearchString
        {
            get { return m_comboBoxSearchString.Text; }
            // Setting the text does not record it as a recent search; only a Find, Replace or
            // Replace All click does.
            set { m_comboBoxSearchString.Text = value; }
        }

        /// <summary>
        /// Gets or sets the string for replacement.
        /// </summary>
        public string ReplaceString
        {
            get { return m_comboBoxReplaceWith.Text; }
            // Setting the text does not record it; only a Replace or Replace All click does.
            set { m_comboBoxReplaceWith.Text = value; }
        }

        /// <summary>
        /// Gets if to match case.
        /// </summary>
        public bool MatchCase
        {
            get { return m_checkBoxMatchCase.Checked; }
        }

        /// <summary>
        /// Gets if to match whole word.
        /// </summary>
        public bool MatchWholeWord
        {
            get { return m_checkBoxMatchWholeWord.Checked; }
        }

        /// <summary>
        /// Gets if to search up.
        /// </summary>
        public bool SearchUp
        {
            get { return m_checkBoxSearchUp.Checked; }
        }

        /// <summary>
        /// Gets the recent search strings.
        /// </summary>
        public IStringCollection RecentSearchStrings
        {
            // Returns the live collection. Strings added through it do not show in the drop-down,
            // which only button clicks fill.
            get { return m_recentSearchStrings; }
        }

        /// <summary>
        /// Gets the recent replace strings.
        /// </summary>
        public IStringCollection RecentReplaceStrings
        {
            // Returns the live collection. As with the search history, strings added through it do
            // not show in the drop-down.
            get { return m_recentReplaceStrings; }
        }

        /// <summary>
        /// Event occurs when Find is clicked.
        /// </summary>
        public event EventHandler Find
        {
            add
            {
                // The list is created on first subscription, so a remove before any add does
                // nothing and Find is not raised when nobody subscribed.
                if (m_find == null)
                    m_find = new WeakMulticastDelegate();
                m_find.Add(value);
            }
            remove
            {
                if (m_find != null)
                    m_find.Remove(value);
            }
        }

        /// <summary>
        /// Event occurs when Replace is clicked.
        /// </summary>
        public event EventHandler Replace
        {
            add
            {
                // Created on first subscription, as for Find.
                if (m_replace == null)
                    m_replace = new WeakMulticastDelegate();
                m_replace.Add(value);
            }
            remove
            {
                if (m_replace != null)
                    m_replace.Remove(value);
            }
        }

        /// <summary>
        /// Event occurs when ReplaceAll is clicked.
        /// </summary>
        public event EventHandler ReplaceAll
        {
            add
            {
                // Created on first subscription, as for Find.
                if (m_replaceAll == null)
                    m_replaceAll = new WeakMulticastDelegate();
                m_replaceAll.Add(value);
            }
            remove
            {
                if (m_replaceAll != null)
                    m_replaceAll.Remove(value);
            }
        }

        public ReplaceDialog()
        {
            InitializeComponent();

            // Initializes members.
            m_recentSearchStrings = new StringCollection();
            m_recentReplaceStrings = new StringCollection();

            // Hooks events.
            m_buttonFind.Click += OnButtonFindClick;
            m_buttonReplace.Click += OnButtonReplaceClick;
            m_buttonReplaceAll.Click += OnButtonReplaceAllClick;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        /// <summary>
        /// Invokes the Find event when Find is clicked.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">A EventArgs that contains the event data.</param>
        private void OnButtonFindClick(object sender, EventArgs e)
        {
            // Find records only the search string. The replacement text stays out of its history
            // even when filled in.
            if (!string.IsNullOrEmpty(SearchString) && !m_recentSearchStrings.Contains(SearchString))
            {
                m_recentSearchStrings.Add(SearchString);
                m_comboBoxSearchString.Items.Insert(0, SearchString);
            }

            // Raises Find.
            if (m_find != null)
                m_find.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Invokes the Replace event when Replace is clicked.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">A EventArgs that contains the event data.</param>
        private void OnButtonReplaceClick(object sender, EventArgs e)
        {
            // Both strings are recorded before Replace is raised, so handlers see the updated
            // histories.
            if (!string.IsNullOrEmpty(SearchString) && !m_recentSearchStrings.Contains(SearchString))
            {
                m_recentSearchStrings.Add(SearchString);
                m_comboBoxSearchString.Items.Insert(0, SearchString);
            }

            // An empty replacement is not recorded, yet Replace is still raised, so replacing with
            // nothing still reaches handlers.
            if (!string.IsNullOrEmpty(ReplaceString) && !m_recentReplaceStrings.Contains(ReplaceString))
            {
                m_recentReplaceStrings.Add(ReplaceString);
                m_comboBoxReplaceWith.Items.Insert(0, ReplaceString);
            }

            // Raises Replace.
            if (m_replace != null)
                m_replace.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Invokes the ReplaceAll event when ReplaceAll is clicked.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">A EventArgs that contains the event data.</param>
        private void OnButtonReplaceAllClick(object sender, EventArgs e)
        {
            // This is the same recording as Replace. The event is raised even when the search
            // string is empty, so an empty search still reaches handlers.
            if (!string.IsNullOrEmpty(SearchString) && !m_recentSearchStrings.Contains(SearchString))
            {
                m_recentSearchStrings.Add(SearchString);
                m_comboBoxSearchString.Items.Insert(0, SearchString);
            }

            // An empty replacement is skipped here but does not stop Replace All from being
            // raised.
            if (!string.IsNullOrEmpty(ReplaceString) && !m_recentReplaceStrings.Contains(ReplaceString))
            {
                m_recentReplaceStrings.Add(ReplaceString);
                m_comboBoxReplaceWith.Items.Insert(0, ReplaceString);
            }

            // Raises ReplaceAll.
            if (m_replaceAll != null)
                m_replaceAll.Invoke(this, EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
