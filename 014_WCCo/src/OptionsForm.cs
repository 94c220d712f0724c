/*
 * Modal options dialog exposing the display delay in whole seconds.
 */
using System;
using System.Windows.Forms;

namespace WCCo
{
    public partial class OptionsForm
    {
        public OptionsForm()
        {
            // For Windows Forms Designer support
            InitializeComponent();
        }

        /// <summary>
        /// Converts the control's decimal value to an int.
        /// </summary>
        public int DisplayTime
        {
            get { return Convert.ToInt32(numericUpDownTime.Value); }
        }
    }
}
