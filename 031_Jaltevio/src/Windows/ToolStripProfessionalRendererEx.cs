using System.Windows.Forms;

namespace Jaltevio.Windows
{
    /// <summary>
    /// Custom renderer that draws button backgrounds depending on the focus.
    /// Was created to meet the following requirement:
    /// 
    /// If main window containing toolbar is active, the tooltip element should
    /// highlight under the mouse, but if the main window is inactive it shouldn't.
    /// </summary>
    internal class ToolStripProfessionalRendererEx : ToolStripProfessionalRenderer
    {
        protected override void
        OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // Only the first open form is checked, so the highlight follows that form's focus;
            // this throws if no form is open.
            if (Application.OpenForms[0].ContainsFocus)
            {
                // Skipping the base call leaves the button background undrawn, so no hover
                // highlight appears.
                base.OnRenderButtonBackground(e);
            }
        }
    }
}
