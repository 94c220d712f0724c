/*
 * Draws status-strip label text itself and leaves every other item's text to the professional
 * renderer.
 */
using Jaltevio.UI;
using System.Windows.Forms;
using System.Drawing;

namespace Aphelion4 {
    public class StatusStripCustomRenderer : ToolStripProfessionalRenderer {

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e) {
            if (e.Item is ToolStripStatusLabel) {
                // EndEllipsis is added to the item's own flags, so text too wide for its rectangle
                // ends in "..." rather than being cut off.
                TextRenderer.DrawText(e.Graphics, e.Text, e.TextFont, e.TextRectangle, e.TextColor, Color.Transparent, e.TextFormat | TextFormatFlags.EndEllipsis);
            }
            else {
                base.OnRenderItemText(e);
            }
        }
    }
}
