/*
 * Declares a tool that exposes a shape set, its current shape, graphic properties, a nullable last
 * drawing mode and an enabled switch, and pastes shapes.
 */
using System;
using Jaltevio.Geometry;

namespace Jaltevio.Drawing
{
    public interface IInteractiveShapesTool
    {
        IShapeSet ShapeSet { get; }
        IShapeND CurrentShape { get; }
        IGraphicPropertiesCollection GraphicProperties { get; set; }
        Nullable<DrawingModeEnum> LastDrawingMode { get; }
        bool Enabled { get; set; }

        void Paste(IShapeCollection shapes);
    }
}
