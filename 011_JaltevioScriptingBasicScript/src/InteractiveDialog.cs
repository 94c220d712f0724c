using System;
using System.Windows.Forms;

namespace Jaltevio.Scripting.BasicScript
{
    /// <summary>
    /// Implements the interactive form with message and multiple buttons for basic scripting WaitForMessageEx functionality
    /// </summary>
    public partial class InteractiveDialog : Form
    {
        /// <summary>
        /// Create a new interactive dialog
        /// </summary>
        public InteractiveDialog()
        {
            InitializeComponent();

            // The array order matches the on-screen order, left to right, which Initialize relies
            // on when filling from the end.
            m_buttons = new Button[] { m_button1, m_button2, m_button3, m_button4 };
            foreach (Button button in m_buttons)
            {
                button.Click += OnButtonClick;
            }
        }

        /// <summary>
        /// Handles the click event for any button, ensuring the correct dialog result is set and
        /// the form properly hidden (so the same form can be used for subsequent messages)
        /// </summary>
        /// <param name="sender">The programmatic object sending the event</param>
        /// <param name="e">Empty system event</param>
        public void OnButtonClick(Object sender, EventArgs e)
        {
            // Only the four buttons subscribe, so sender is always a Button.
            DialogResult = (sender as Button).DialogResult;
            Hide();
        }

        /// <summary>
        /// Prepare the dialog with message, position, size, and buttons as required by the script
        /// </summary>
        /// <param name="message">Message to display initally</param>
        /// <param name="startx">Set to non-null to indicate the location of the left edge in screen coordinates</param>
        /// <param name="starty">Set to non-null to indicate the location of the top edge in screen coordinates</param>
        /// <param name="width">Set to non-null to override the dialog width</param>
        /// <param name="height">Set to non-null to override the dialog height</param>
        /// <param name="buttons">One or more values OR'd together to indicate the message box buttons:
        /// Cancel (1), OK (2), Yes (4), or No (8)</param>
        public void Initialize(string message, int? startx, int? starty, int? width, int? height, int? buttons)
        {
            m_label.Text = message;
            if (startx != null)
            {
                Left = (int)startx;
            }
            if (starty != null)
            {
                Top = (int)starty;
            }
            if (width != null)
            {
                Width = (int)width;
            }
            if (height != null)
            {
                Height = (int)height;
            }
            if ((startx != null) || (starty != null))
            {
                // Left and Top take effect at show only with Manual start position, since the
                // default CenterParent would override them.
                StartPosition = FormStartPosition.Manual;
            }
            // Default of all buttons
            if (buttons == null)
            {
                // 15 sets all four bits.
                buttons = 15;
            }

            // Set the buttons in reverse order - this will both make them assume their final order visually,
            // and also position them for the bottom right starting at m_buttons[3], or m_buttons[2] if 3 buttons etc.
            int bi = m_buttons.Length - 1;
            // Slots fill from m_buttons[3] leftwards, one per set bit, in the order Cancel, No,
            // Yes, OK. For example, buttons = 6 (OK|Yes) puts Yes in slot 3 and OK in slot 2,
            // leaving bi at 1. Only the low four bits are read, so bi never drops below -1, and 0
            // hides all four.
            if ((buttons & 1) != 0)
            {
                m_buttons[bi].Text = "Cancel";
                m_buttons[bi--].DialogResult = DialogResult.Cancel;
            }
            if ((buttons & 8) != 0)
            {
                m_buttons[bi].Text = "No";
                m_buttons[bi--].DialogResult = DialogResult.No;
            }
            if ((buttons & 4) != 0)
            {
                m_buttons[bi].Text = "Yes";
                m_buttons[bi--].DialogResult = DialogResult.Yes;
            }
            if ((buttons & 2) != 0)
            {
                m_buttons[bi].Text = "OK";
                m_buttons[bi--].DialogResult = DialogResult.OK;
            }

            // Hide any remaining buttons
            for (int i = 0; i <= bi; ++i)
            {
                m_buttons[i].Visible = false;
            }
            // The same form is reused, so buttons hidden by an earlier call must be shown again.
            for (int i = bi + 1; i <= m_buttons.Length - 1; ++i)
            {
                m_buttons[i].Visible = true;
            }
        }

        /// <summary>
        /// Disables the close button of the dialog window, so it can only be dismissed with one of its buttons.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                const int CS_NOCLOSE = 0x0200;
                // The class style is read when the window handle is created, so it applies from
                // the first show.
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CS_NOCLOSE;
                return cp;
            }
        }
    }
}
