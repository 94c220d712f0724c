/*
 * Declares a view that is handed a segmentation tool and applies its state.
 */
using System.Windows.Forms;
using Jaltevio.Windows;

namespace Jaltevio.Images.Color.Segmentation
{
    public interface ISegmentationToolView
    {
        void ApplyToolState(ISegmentationTool tool);
    }
}
