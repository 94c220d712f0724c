/*
 * Options dialog that exposes its seconds spinner as DisplayTime; the decimal value is converted
 * with banker's rounding, so 2.5 gives 2.
 */
using Clocks.My;
using System;
using System.Windows.Forms;

namespace Clocks
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class OptionForm : Form
    {
        public OptionForm()
        {
            this.InitializeComponent();
        }

        public int DisplayTime
        {
            get
            {
                return Convert.ToInt32(this.numericUpDownTime.Value);
            }
        }
    }
}
