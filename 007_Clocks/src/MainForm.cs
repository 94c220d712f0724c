/*
 * Shows the Clocks.tif image in a view that fills the upper split pane, with a disabled comment
 * box below it. Menu clicks reach these handlers because the designer's property setters attach
 * them as each item is assigned.
 */
using Jaltevio;
using static Jaltevio.Library;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Clocks
{
    public partial class MainForm : Form
    {
        #region MainForm 

        public MainForm()
        {
            this.Load += this.MainForm_Load;
            this.m_helpForm = new HelpForm();
            this.m_optionForm = new OptionForm();
            // The split container only exists after this call, so the image view has to be added
            // afterwards or the Panel1 access would fail.
            this.InitializeComponent();  
            this.m_imageView = new Jaltevio.Images.ImageView();
            this.m_imageView.Dock = DockStyle.Fill;
            this.m_splitContainer.Panel1.Controls.Add(this.m_imageView);
        }

        #endregion

        #region Handlers

        private void MainForm_Load(System.Object sender, System.EventArgs e)
        {
            try
            {

                // The path is lowercased before matching, so C:\Build\Bin\Debug\Clocks.exe becomes
                // c:\build\bin\debug\..\..\..\Images; with any other executable name nothing is
                // replaced.
                string strImageFolder = global::System.Windows.Forms.Application.ExecutablePath.ToLower().Replace("clocks.exe", @"..\..\..\Images");

                Jaltevio.Images.IO.Globals.ImageFolders.Add(strImageFolder);

                this.m_imageInput = new Jaltevio.Images.Image();
                this.m_imageInput.Read("Clocks.tif");

                this.m_imageView.Data.Add(this.m_imageInput);
                this.m_richTextBoxComment.Text = "Click on Detect, Clocks to process the image";
                this.m_richTextBoxComment.Refresh();
            }
            catch (Exception err)
            {
                // Any failure while locating or reading the image, such as a missing file, is
                // reported and the application exits.
                ExceptionHandler.HandleException(err);
                global::System.Windows.Forms.Application.Exit();
            }
        }

        private void OnExitToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void OnAboutToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            My.MyProject.Forms.HelpForm.ShowDialog();
        }

#endregion


        private void OnDisplayOptionToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            My.MyProject.Forms.OptionForm.ShowDialog();
        }

    }
}
