/*
 * Lays out a title label with a text box to its right and keeps the pair sized as one row.
 * Changing the title resizes the auto-sized label, whose size event moves the text box and
 * recomputes the control width; text box size changes set the control height.
 */
using System;
using System.Windows.Forms;

namespace Jaltevio.Windows
{
    /// <summary>
    /// TextBox with title column
    /// </summary>
    public class TextBoxWithTitle : UserControl
    {
        #region Public properties

        /// <summary>
        /// TextBox with title column
        /// </summary>
        public TextBoxWithTitle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// TextBox with title column
        /// </summary>
        /// <param name="title">Title to show to the left</param>
        /// <param name="numericUpdownWidth">Width for TextBox</param>
        public TextBoxWithTitle(string title, int numericUpdownWidth)
            : this()
        {
            Title = title;
            m_textBox.Width = numericUpdownWidth;
            // Needed because the text box width was set directly, bypassing the TextBoxWidth
            // setter.
            Width = TextBoxLeft + TextBoxWidth;
        }

        /// <summary>
        /// Update label title text
        /// </summary>
        public string Title
        {
            set { m_labelTitle.Text = value; }
            get { return m_labelTitle.Text; }
        }

        /// <summary>
        /// Update textbox width
        /// </summary>
        public int TextBoxWidth
        {
            set { m_textBox.Width = value; Width = TextBoxLeft + TextBoxWidth; }
            get { return m_textBox.Width; }
        }

        /// <summary>
        /// Get TextBox - control that is at disposal
        /// </summary>
        public TextBox TextBox => m_textBox;

        #endregion
        #region Implementation

        private void InitializeComponent()
        {
            m_labelTitle = new Label();
            m_textBox = new TextBox();
            SuspendLayout();

            m_labelTitle.AutoSize = true;
            m_labelTitle.Location = new global::System.Drawing.Point(0, 2);
            m_labelTitle.Margin = new Padding(0);
            m_labelTitle.Name = "m_labelTitle";
            m_labelTitle.Size = new global::System.Drawing.Size(41, 15);
            m_labelTitle.TabIndex = 0;
            m_labelTitle.Text = "Title";
            m_labelTitle.SizeChanged += OnLabelTitleSizeChanged;

            m_textBox.Location = new global::System.Drawing.Point(44, 0);
            m_textBox.Margin = new Padding(0);
            m_textBox.Name = "m_textBox";
            m_textBox.Size = new global::System.Drawing.Size(91, 20);
            m_textBox.TabIndex = 1;
            m_textBox.SizeChanged += OnTextBoxSizeChanged;

            AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = global::System.Drawing.Color.Transparent;
            Controls.Add(m_textBox);
            Controls.Add(m_labelTitle);
            Name = "TextBoxWithTitle";
            Size = new global::System.Drawing.Size(124, 20);
            ResumeLayout(false);
            PerformLayout();
        }

        private void OnLabelTitleSizeChanged(object sender, EventArgs e)
        {
            // With label Right 41 and margin 3, the text box moves to 44; at width 91 the control
            // becomes 135 wide.
            m_textBox.Location = new global::System.Drawing.Point(TextBoxLeft, 0);
            Width = TextBoxLeft + TextBoxWidth;
        }

        private void OnTextBoxSizeChanged(object sender, EventArgs e)
        {
            // Keeps the control exactly as tall as the text box.
            Height = m_textBox.Height;
        }

        /// <summary>
        /// An empty or null title puts the text box at the left edge.
        /// </summary>
        private int TextBoxLeft => string.IsNullOrEmpty(Title)
            ? 0 : m_labelTitle.Right + m_margin;
        private readonly int m_margin = 3;

        private Label m_labelTitle;
        private TextBox m_textBox;

        #endregion
    }
}
