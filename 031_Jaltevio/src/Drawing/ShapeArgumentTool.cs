using Jaltevio.System;

namespace Jaltevio.Drawing
{
  /// <summary>
  /// The interactive shapes tool whose layer holds the shapes given to a function as its shape
  /// argument (the shape argument editor and the frequency filter interactor read them). Like the
  /// graphic tool, each image keeps its own layer; no drawing mode is chosen until the user picks
  /// one.
  /// </summary>
  public class ShapeArgumentTool : InteractiveShapesToolBase
  {
    protected override LIString ShapeSetPropertyName()
    {
      return m_shapeSetPropertyName;
    }

    protected override LIString ShapeSetName()
    {
      return m_shapeSetName;
    }

    /// <summary>
    /// Images store this tool's layer under this extended property name; GetShapeSet finds it by
    /// this name.
    /// </summary>
    protected static LIString m_shapeSetPropertyName = new LIString(@"Internal.Property.Image.InteractiveShapeArgument", false);
    protected static LIString m_shapeSetName = new LIString(@"ShapeSet.Name.Shape Argument");
  }
}
