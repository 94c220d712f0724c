namespace Jaltevio.Commands
{
	/// <summary>
	/// An object that offers commands.
	/// </summary>
	public interface ICommandContainer
	{
		ICommandCollection Commands { get; }
	}
}
