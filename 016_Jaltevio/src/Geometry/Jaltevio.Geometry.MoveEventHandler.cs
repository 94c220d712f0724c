namespace Jaltevio.Geometry
{
	/// <summary>
	/// Data of a Moving or Moved event of a shape.
	/// </summary>
	public interface IMoveEventArgs
	{
	}

	public delegate void MoveEventHandler(object sender, IMoveEventArgs e);

	/// <summary>
	/// Data of a Resizing or Resized event of a shape.
	/// </summary>
	public interface IResizeEventArgs
	{
	}

	public delegate void ResizeEventHandler(object sender, IResizeEventArgs e);

	/// <summary>
	/// A shape whose size can be changed, raising Resizing before and Resized after the change.
	/// </summary>
	public interface ISizeable
	{
		event ResizeEventHandler Resizing;
		event ResizeEventHandler Resized;
	}
}
