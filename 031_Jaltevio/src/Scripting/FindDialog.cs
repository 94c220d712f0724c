using Jaltevio.System;
using System;
using System.Windows.Forms;

namespace Jaltevio.Scripting
{
    public partial class FindDialog : Form
    {
        /// <summary>
        /// The drop-down shows these strings newest first, because each new one is inserted at its
        /// top.
        /// </summary>
        private StringCollection m_recentSearchStrings;
        private WeakMulticastDelegate m_find;

        /// <summary>
        /// Gets or sets the search string.
        /// </summary>
        public string SearchString
        {
            get { return m_comboBoxSearchString.Text; }
            // Setting the text does not record it as a recent search; only a Find click does.
            set { m_comboBoxSearchString.Text = value; }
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
            // which only a Find click fills.
            get { return m_recentSearchStrings; }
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

        public FindDialog()
        {
            InitializeComponent();

            // Initializes m_recentSearchStrings.
            m_recentSearchStrings = new StringCollection();

            // Hooks events.
            m_buttonFind.Click += OnButtonFindClick;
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
            // Empty and already recorded strings are skipped, so the history holds no blanks or
            // repeats. Recording comes before Find is raised, so handlers see the updated history.
            if (!string.IsNullOrEmpty(SearchString) && !m_recentSearchStrings.Contains(SearchString))
            {
                m_recentSearchStrings.Add(SearchString);
                m_comboBoxSearchString.Items.Insert(0, SearchString);
            }

            // Raises Find.
            if (m_find != null)
                m_find.Invoke(this, EventArgs.Empty);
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
