/*
 * Draws status-bar label text cut short with a trailing ellipsis when it does not fit, and hands
 * all other item text to the standard professional renderer.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Aphelion4
{
  public class StatusStripCustomRenderer : ToolStripProfessionalRenderer
  {
    protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
    {
      // EndEllipsis is OR-ed into the item's own format flags, so its alignment settings still
      // apply.
      if (e.Item is ToolStripStatusLabel)
        TextRenderer.DrawText( e.Graphics,
                               e.Text,
                               e.TextFont,
                               e.TextRectangle,
                               e.TextColor,
                               Color.Transparent,  // Ignores the BackColor setting.
                               e.TextFormat | TextFormatFlags.EndEllipsis);
      else
        base.OnRenderItemText(e);
    }
  }
}
