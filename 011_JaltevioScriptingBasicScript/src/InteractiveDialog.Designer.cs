using global::System.Windows.Forms;
using System.Drawing;

namespace Jaltevio.Scripting.BasicScript
{
    /// <summary>
    /// Implements the interactive form with message and multiple buttons for basic scripting WaitForMessageEx functionality
    /// </summary>
    public partial class InteractiveDialog
    {
        private Label m_label;
        private Button m_button1;
        private Button m_button2;
        private Button m_button3;
        private Button m_button4;
        private Button[] m_buttons;


        /// <summary>
        /// Buttons anchor bottom-right so they keep their place when Initialize overrides Width or
        /// Height.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_label = new global::System.Windows.Forms.Label();
            this.m_button1 = new global::System.Windows.Forms.Button();
            this.m_button2 = new global::System.Windows.Forms.Button();
            this.m_button3 = new global::System.Windows.Forms.Button();
            this.m_button4 = new global::System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_label
            // 
            this.m_label.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
                        | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_label.Location = new global::System.Drawing.Point(16, 12);
            this.m_label.Name = "m_label";
            this.m_label.Size = new global::System.Drawing.Size(271, 71);
            this.m_label.TabIndex = 0;
            this.m_label.Text = "Message to display";
            // 
            // m_button1
            // 
            this.m_button1.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_button1.Location = new global::System.Drawing.Point(33, 94);
            this.m_button1.Name = "m_button1";
            this.m_button1.Size = new global::System.Drawing.Size(60, 23);
            this.m_button1.TabIndex = 1;
            this.m_button1.Text = "button1";
            this.m_button1.UseVisualStyleBackColor = true;
            // 
            // m_button2
            // 
            this.m_button2.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_button2.Location = new global::System.Drawing.Point(99, 94);
            this.m_button2.Name = "m_button2";
            this.m_button2.Size = new global::System.Drawing.Size(60, 23);
            this.m_button2.TabIndex = 2;
            this.m_button2.Text = "button2";
            this.m_button2.UseVisualStyleBackColor = true;
            // 
            // m_button3
            // 
            this.m_button3.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_button3.Location = new global::System.Drawing.Point(165, 94);
            this.m_button3.Name = "m_button3";
            this.m_button3.Size = new global::System.Drawing.Size(60, 23);
            this.m_button3.TabIndex = 3;
            this.m_button3.Text = "button3";
            this.m_button3.UseVisualStyleBackColor = true;
            // 
            // m_button4
            // 
            this.m_button4.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_button4.Location = new global::System.Drawing.Point(231, 94);
            this.m_button4.Name = "m_button4";
            this.m_button4.Size = new global::System.Drawing.Size(60, 23);
            this.m_button4.TabIndex = 4;
            this.m_button4.Text = "button4";
            this.m_button4.UseVisualStyleBackColor = true;
            // 
            // form
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new global::System.Drawing.Size(303, 125);
            this.Controls.Add(this.m_button4);
            this.Controls.Add(this.m_button3);
            this.Controls.Add(this.m_button2);
            this.Controls.Add(this.m_button1);
            this.Controls.Add(this.m_label);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "InteractiveDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Interactive Wait Dialog";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
