namespace Jaltevio.Drawing.ThreeD
{
	/// <summary>
	/// The tool that draws and edits shapes in a 3D view.
	/// </summary>
	public interface IDrawingTool
	{
	}
}

namespace Jaltevio.Drawing.ThreeD
{
	/// <summary>
	/// The axes drawn in a 3D view.
	/// </summary>
	public interface IAxes
	{
	}

	/// <summary>
	/// One axis drawn in a 3D view.
	/// </summary>
	public interface IAxis
	{
	}
}
