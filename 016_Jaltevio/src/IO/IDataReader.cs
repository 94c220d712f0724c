using Jaltevio.System;

namespace Jaltevio.IO
{
	/// <summary>
	/// A reader of data files: the extensions of the files it reads.
	/// </summary>
	public interface IDataReader
	{
		IStringCollection Extensions { get; }
	}
}
