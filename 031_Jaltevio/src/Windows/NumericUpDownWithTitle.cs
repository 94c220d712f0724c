/*
 * Shows an auto-sized title label with a NumericUpDownEx to its right and keeps the user control's
 * size fitted to the pair. When either child changes size, the up-down moves to just past the
 * label and the control's width and height are recomputed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Jaltevio.Windows
{
    public class NumericUpDownWithTitle : UserControl
    {
        private global::System.Windows.Forms.Label m_labelTitle;
        private NumericUpDownEx m_numericUpDown;

        int m_margin = 3;

        public string Title
        {
            get
            {
                return m_labelTitle.Text;
            }
            set
            {
                m_labelTitle.Text = value;
            }
        }

        public int NumericUpDownWidth
        {
            get
            {
                return m_numericUpDown.Width;
            }
            set
            {
                m_numericUpDown.Width = value;
            }
        }

        public NumericUpDownEx NumericUpDown
        {
            get
            {
                return m_numericUpDown;
            }
        }

        public NumericUpDownWithTitle()
        {
            InitializeComponent();
        }

        public NumericUpDownWithTitle(string title, int numericUpdownWidth)
            : this()
        {
            this.Title = title;
            m_numericUpDown.Width = numericUpdownWidth;
            // Width is the up-down's left edge plus its width: with the defaults, a label ending
            // at 41 plus the 3-pixel margin puts the up-down at 44, and 44 + 91 gives 135.
            this.Width = NumericUpDownLeft + NumericUpDownWidth;
        }

        private void InitializeComponent()
        {
            this.m_labelTitle = new global::System.Windows.Forms.Label();
            this.m_numericUpDown = new Jaltevio.Windows.NumericUpDownEx();
            this.m_numericUpDown.BeginInit();
            this.SuspendLayout();

            this.m_labelTitle.AutoSize = true;
            this.m_labelTitle.Location = new global::System.Drawing.Point(0, 2);
            this.m_labelTitle.Margin = new Padding(0);
            this.m_labelTitle.Name = "m_labelTitle";
            this.m_labelTitle.Size = new global::System.Drawing.Size(41, 15);
            this.m_labelTitle.TabIndex = 0;
            this.m_labelTitle.Text = "Title";
            this.m_labelTitle.SizeChanged += OnLabelTitleSizeChanged;

            this.m_numericUpDown.Location = new global::System.Drawing.Point(44, 0);
            this.m_numericUpDown.Margin = new Padding(0);
            this.m_numericUpDown.Name = "m_numericUpDown";
            this.m_numericUpDown.Size = new global::System.Drawing.Size(91, 20);
            this.m_numericUpDown.TabIndex = 1;
            this.m_numericUpDown.SizeChanged += OnNumericUpDownSizeChanged;

            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.m_numericUpDown);
            this.Controls.Add(this.m_labelTitle);
            this.Name = "NumericUpdownWithTitle";
            this.Size = new global::System.Drawing.Size(135, 20);
            this.m_numericUpDown.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void OnLabelTitleSizeChanged(object sender, EventArgs e)
        {
            m_numericUpDown.Location = new global::System.Drawing.Point(NumericUpDownLeft, 0);
            this.Width = NumericUpDownLeft + NumericUpDownWidth;
        }

        private void OnNumericUpDownSizeChanged(object sender, EventArgs e)
        {
            // The height follows the up-down, and the label's height is not taken into account.
            this.Height = m_numericUpDown.Height;
            this.Width = NumericUpDownLeft + NumericUpDownWidth;
        }

        private int NumericUpDownLeft
        {
            get
            {
                // An empty or null title puts the up-down at the left edge, so no margin is left
                // before it.
                return string.IsNullOrEmpty(Title) ? 0 : m_labelTitle.Right + m_margin;
            }
        }
    }
}
