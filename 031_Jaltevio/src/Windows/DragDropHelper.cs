using System.Windows.Forms;

namespace Jaltevio.Windows
{
    /// <summary>
    /// Forwards drag events from a child to the nearest ancestor that accepts them.
    /// </summary>
    public class DragDropHelper
    {
        public static void OnDragOver(Control control, DragEventArgs e)
        {
            // Nothing is accepted unless some ancestor sets an effect.
            e.Effect = DragDropEffects.None;

            // look up the chain for a control that allows a drop
            for (Control c = control.Parent; c != null; c = c.Parent)
            {
                if (c.AllowDrop)
                {
                    ((IDropTarget)c).OnDragOver(e);
                    // The first ancestor that sets an effect wins; ancestors that decline let the
                    // search go on upward.
                    if (e.Effect != DragDropEffects.None)
                    {
                        break;
                    }
                }
            }
        }

        public static void OnDragDrop(Control control, DragEventArgs e)
        {
            DragDropEffects agreed = e.Effect;

            // look up the parent chain for a control that allows a drop
            for (Control c = control.Parent; c != null; c = c.Parent)
            {
                if (c.AllowDrop)
                {
                    e.Effect = agreed;
                    ((IDropTarget)c).OnDragDrop(e);
                    // Only the first accepting ancestor receives the drop.
                    if (e.Effect != DragDropEffects.None)
                    {
                        break;
                    }
                }
            }
        }
    }
}
