
/*
 * Records an editing snapshot: an Image built from the given image, the tool and drawing modes,
 * and the keys of the selected shapes.
 */
using Jaltevio.Drawing;
using Jaltevio.Geometry;
using Jaltevio.Images;
using Jaltevio.ObjectSets;

namespace Jaltevio.Drawing
{
  #region EditingState

  internal class EditingState
  {
    public IImage m_bitmapData = null;
    public EditingToolModeEnum m_editingMode = EditingToolModeEnum.etmSelect;
    public DrawingModeEnum m_drawingMode = DrawingModeEnum.dmNone;
    public Key[] m_selectedShapes = null;
    public EditingState(IImage bitmapData, EditingToolModeEnum editingMode, DrawingModeEnum drawingMode, IShapeCollection selection)
    {
      m_bitmapData = new Image(bitmapData, true);
      m_editingMode = editingMode;
      m_drawingMode = drawingMode;
      if (selection != null)
      {
        // Keys are stored rather than the shapes themselves. A null selection leaves
        // m_selectedShapes null, while an empty one gives an empty array.
        m_selectedShapes = new Key[selection.Count];
        for (int i = 0; i < selection.Count; i++)
        {
          m_selectedShapes[i] = selection[i].Key;
        }
      }
    }
  }

  #endregion
}
