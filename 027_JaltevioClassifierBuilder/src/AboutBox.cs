namespace Jaltevio.ClassifierBuilder {
    internal class AboutBox : global::System.Windows.Forms.Form {
        private global::System.Windows.Forms.Button m_buttonOK;
        private global::System.Windows.Forms.TextBox m_textBoxDescription;
        private global::System.Windows.Forms.PictureBox m_pictureBoxLogo;
        private global::System.Windows.Forms.Label label6;
        private global::System.Windows.Forms.Label m_labelProductName;
        private global::System.Windows.Forms.Label m_labelProductDescription;
        private global::System.Windows.Forms.Label m_labelCopyright;
        private global::System.Windows.Forms.Label m_labelSupport;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first because every following line writes to controls it
        /// creates; before it runs those fields are null.
        /// </summary>
        internal AboutBox() {
            InitializeComponent();
            Helper.SetHelp(this, "Help.ds.Documents/copyrightnotice.htm");
            // Replaces the designer's fixed title with a localized format string that has the
            // product name substituted.
            this.Text = string.Format(Library.LocalizedString("About {0}"), Product);
            
            var tokens = Version.Split('.');
            var build = tokens[tokens.Length - 1];
            var minorVersion = Version.Substring(0, Version.Length - build.Length - 1);

            // Produces text such as "Product (v.2.1.0  build n.345)".
            m_labelProductName.Text = string.Format("{0} (v.{1}  build n.{2})", Product, minorVersion, build);
            m_labelProductDescription.Text = Description;
            m_labelCopyright.Text = Copyright;
            // The support label stays hidden whatever text the designer gave it.
            m_labelSupport.Visible = false;

            string JaltevioCopyrightNotice = "Portions of Sample Research University - Copyright 2009";
            string GflCopyrightNotice = "GFL Copyright © 1991-2007 John Example\r\nAll Rights Reserved.\r\nWeb site : http://graphics-library.example";
            string ComponentOneCopyrightNotice = "Portions of ComponentOne Copyright © ComponentOne, LLC 1991-2006. All Rights Reserved.";
            string LibTiffCopyrightNotice = "Libtiff Copyright © 1991-1996 Jane Sample and Silicon Graphics, Inc.";

            // Notices are joined with "\r\n\r\n" because a multiline WinForms TextBox breaks lines
            // only on CR LF.
            m_textBoxDescription.Text = "Aphelion is a trademark of JALTEVIO and Jaltevio, Inc.\r\n\r\n"
                + JaltevioCopyrightNotice + "\r\n\r\n"
                + GflCopyrightNotice + "\r\n\r\n"
                + ComponentOneCopyrightNotice + "\r\n\r\n"
                + LibTiffCopyrightNotice + "\r\n\r\n"
                + "The aforementioned trademarks are either trademarks or registered trademarks and are held as noted in the United States and other countries, and said trademarks are used with permission.  All Rights Reserved.  All other trademarks, product names, and company names used herein are for identification purposes only and may be trademarks or registered trademarks of their respective owners.\r\n\r\nLIMITED WARRANTY/LIABILITY\r\nTHIS SOFTWARE IS WARRANTED IN ACCORDANCE WITH THE LICENSE TERMS UNDER WHICH IT IS DISTRIBUTED. THE LIMITED WARRANTY AND REMEDIES SET FORTH THEREIN ARE EXCLUSIVE AND IN LIEU OF ALL OTHERS, ORAL OR WRITTEN, EXPRESS OR IMPLIED. IN NO EVENT SHALL OBVOTOR APPLIED IMAGING, INC. AND JALTEVIO BE LIABLE FOR ANY INDIRECT, SPECIAL, INCIDENTAL OR CONSEQUENTIAL DAMAGES ARISING OUT OF OR RELATING TO THE USE OR PERFORMANCE OF THE SOFTWARE.";
        }

        /// <summary>
        /// Closes the form. The button's DialogResult of Cancel also ends the dialog when it is
        /// shown modally.
        /// </summary>
        private void OnButtonOKClick(object sender, global::System.EventArgs e) {
            Close();
        }

        /// <summary>
        /// Reads from the executing assembly, the one containing this form, while Application reads
        /// the entry assembly.
        /// </summary>
        internal static string Version {
            get {
                return global::System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Takes the first AssemblyDescriptionAttribute, or returns an empty string when the
        /// assembly has none.
        /// </summary>
        internal static string Description {
            get {
                object[] attributes = global::System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(global::System.Reflection.AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0) {
                    return "";
                }
                return ((global::System.Reflection.AssemblyDescriptionAttribute)(attributes[0])).Description;
            }
        }

        /// <summary>
        /// Same pattern as Description: the first AssemblyProductAttribute, or an empty string.
        /// </summary>
        internal static string Product {
            get {
                object[] attributes = global::System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(global::System.Reflection.AssemblyProductAttribute), false);
                if (attributes.Length == 0) {
                    return "";
                }
                return ((global::System.Reflection.AssemblyProductAttribute)(attributes[0])).Product;
            }
        }

        /// <summary>
        /// Same pattern: the first AssemblyCopyrightAttribute, or an empty string.
        /// </summary>
        internal static string Copyright {
            get {
                object[] attributes = global::System.Reflection.Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(global::System.Reflection.AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0) {
                    return "";
                }
                return ((global::System.Reflection.AssemblyCopyrightAttribute)(attributes[0])).Copyright;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // components is released only on an explicit Dispose, not from the finalizer path;
            // base.Dispose then disposes the child controls.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(AboutBox));
            this.m_buttonOK = new global::System.Windows.Forms.Button();
            this.m_textBoxDescription = new global::System.Windows.Forms.TextBox();
            this.m_pictureBoxLogo = new global::System.Windows.Forms.PictureBox();
            this.label6 = new global::System.Windows.Forms.Label();
            this.m_labelProductName = new global::System.Windows.Forms.Label();
            this.m_labelProductDescription = new global::System.Windows.Forms.Label();
            this.m_labelCopyright = new global::System.Windows.Forms.Label();
            this.m_labelSupport = new global::System.Windows.Forms.Label();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_buttonOK.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonOK.Location = new global::System.Drawing.Point(461, 323);
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.Size = new global::System.Drawing.Size(75, 23);
            this.m_buttonOK.TabIndex = 25;
            this.m_buttonOK.Text = "&OK";
            // 
            // m_textBoxDescription
            // 
            this.m_textBoxDescription.Location = new global::System.Drawing.Point(3, 187);
            this.m_textBoxDescription.Margin = new global::System.Windows.Forms.Padding(6, 3, 3, 3);
            this.m_textBoxDescription.Multiline = true;
            this.m_textBoxDescription.Name = "m_textBoxDescription";
            this.m_textBoxDescription.ReadOnly = true;
            this.m_textBoxDescription.ScrollBars = global::System.Windows.Forms.ScrollBars.Both;
            this.m_textBoxDescription.Size = new global::System.Drawing.Size(533, 126);
            this.m_textBoxDescription.TabIndex = 26;
            this.m_textBoxDescription.TabStop = false;
            this.m_textBoxDescription.Text = "Description";
            // 
            // m_pictureBoxLogo
            // 
            this.m_pictureBoxLogo.Image = ((global::System.Drawing.Image)(resources.GetObject("m_pictureBoxLogo.Image")));
            this.m_pictureBoxLogo.Location = new global::System.Drawing.Point(3, 3);
            this.m_pictureBoxLogo.Name = "m_pictureBoxLogo";
            this.m_pictureBoxLogo.Size = new global::System.Drawing.Size(132, 129);
            this.m_pictureBoxLogo.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.m_pictureBoxLogo.TabIndex = 27;
            this.m_pictureBoxLogo.TabStop = false;
            // 
            // label6
            // 
            this.label6.Location = new global::System.Drawing.Point(167, 119);
            this.label6.Name = "label6";
            this.label6.Size = new global::System.Drawing.Size(369, 65);
            this.label6.TabIndex = 31;
            this.label6.Text = resources.GetString("label6.Text");
            // 
            // m_labelProductName
            // 
            this.m_labelProductName.AutoSize = true;
            this.m_labelProductName.Location = new global::System.Drawing.Point(167, 9);
            this.m_labelProductName.Name = "m_labelProductName";
            this.m_labelProductName.Size = new global::System.Drawing.Size(75, 13);
            this.m_labelProductName.TabIndex = 32;
            this.m_labelProductName.Text = "Product Name";
            // 
            // m_labelProductDescription
            // 
            this.m_labelProductDescription.AutoSize = true;
            this.m_labelProductDescription.Location = new global::System.Drawing.Point(167, 31);
            this.m_labelProductDescription.Name = "m_labelProductDescription";
            this.m_labelProductDescription.Size = new global::System.Drawing.Size(100, 13);
            this.m_labelProductDescription.TabIndex = 33;
            this.m_labelProductDescription.Text = "Product Description";
            // 
            // m_labelCopyright
            // 
            this.m_labelCopyright.AutoSize = true;
            this.m_labelCopyright.Location = new global::System.Drawing.Point(167, 56);
            this.m_labelCopyright.Name = "m_labelCopyright";
            this.m_labelCopyright.Size = new global::System.Drawing.Size(51, 13);
            this.m_labelCopyright.TabIndex = 34;
            this.m_labelCopyright.Text = "Copyright";
            // 
            // m_labelSupport
            // 
            this.m_labelSupport.AutoSize = true;
            this.m_labelSupport.Location = new global::System.Drawing.Point(167, 87);
            this.m_labelSupport.Name = "m_labelSupport";
            this.m_labelSupport.Size = new global::System.Drawing.Size(142, 13);
            this.m_labelSupport.TabIndex = 35;
            this.m_labelSupport.Text = "Support : support@vendor.example";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.m_buttonOK;
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_buttonOK;
            this.ClientSize = new global::System.Drawing.Size(540, 351);
            this.Controls.Add(this.m_labelSupport);
            this.Controls.Add(this.m_labelCopyright);
            this.Controls.Add(this.m_labelProductDescription);
            this.Controls.Add(this.m_labelProductName);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.m_pictureBoxLogo);
            this.Controls.Add(this.m_textBoxDescription);
            this.Controls.Add(this.m_buttonOK);
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.Padding = new global::System.Windows.Forms.Padding(9);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About Classifier Builder";
            ((global::System.ComponentModel.ISupportInitialize)(this.m_pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
