using System;
using System.Windows.Forms;
using System.Globalization;

namespace Jaltevio.System
{
    /// <summary>
    /// Filters typed characters only. Pasted text and Text set in code are not checked.
    /// </summary>
    public class NumericTextBox : TextBox
    {
        // Fields
        private bool allowSpace = false;

        //	Only allow digits, number decimal separator, number group
        //	separator, negative sign, space, and backspaces.
        protected override void OnKeyPress(KeyPressEventArgs e) 
        {
            // The base call runs first, so KeyPress subscribers see every key; the filter only
            // ever sets Handled to true.
            base.OnKeyPress(e);

            NumberFormatInfo formatInfo =  
                CultureInfo.CurrentCulture.NumberFormat;
            // Taken from the current culture, so under many European cultures ',' is the decimal
            // separator.
            string decimalSeparator = 
                formatInfo.NumberDecimalSeparator;
            string groupSeparator = 
                formatInfo.NumberGroupSeparator;
            string negativeSign = formatInfo.NegativeSign;

            // A separator longer than one character can never equal a single key.
            string keyInput = e.KeyChar.ToString();

            if (Char.IsDigit(e.KeyChar)) {
                // Digits are OK

            } else if (keyInput.Equals(decimalSeparator)) {
                // Decimal separator is OK
                if (this.Text.IndexOf(decimalSeparator) > -1) {
                    // Not allowed to enter more than one decimal separator
                    e.Handled = true;
                }
            } else if (keyInput.Equals(groupSeparator) ||
                keyInput.Equals(negativeSign)) {
                // Group separator and negative sign are OK, and we'll
                // let the user figure out where to put it in the string
                return;

            } else if (e.KeyChar == '\b') {
                // Backspace key is OK
                return;
            }
            else if (allowSpace && e.KeyChar == ' ')
            {
                // Space is accepted only when AllowSpace is set; it is off by default.
                return;
            }
            else {
                // Eat any other key presses
                e.Handled = true;
            }
        }

        public int IntValue
        {
            get
            {
                // With the default integer style, empty text, a group separator or a decimal
                // separator makes this throw FormatException.
                return int.Parse(Text);
            }
        }

        public decimal DecimalValue
        {
            get
            {
                // Accepts the current culture's group and decimal separators; empty text throws
                // FormatException.
                return decimal.Parse(Text);
            }
        }

        public bool AllowSpace
        {
            get
            {
                return allowSpace;
            }
            set
            {
                allowSpace = value;
            }
        }
    }
}
