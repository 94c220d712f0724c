using System.Drawing;
using System.Windows.Forms;

namespace Clocks
{
    /// <summary>
    /// The About box of the demonstration: what it shows and how to run it.
    /// </summary>
    public class HelpForm : Form
    {
        public HelpForm()
        {
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Padding = new Padding(12);
            label.Text = "Clocks demonstration of the Jaltevio image-analysis library.\n\nClick on Detect, Clocks to process the image.";
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Bottom;
            // Added before the button: docking lays out the last-added control first, so the
            // button takes the bottom strip and the label fills the rest.
            Controls.Add(label);
            Controls.Add(ok);
            // Enter closes the box with OK.
            AcceptButton = ok;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 140);
            Text = "About Clocks";
        }
    }
}
