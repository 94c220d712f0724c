namespace Jaltevio.Drawing.ThreeD
{
	/// <summary>
	/// The tool that draws and edits shapes in a 3D view.
	/// </summary>
	public interface IDrawingTool
	{
	}
}
