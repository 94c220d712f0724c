using System;
using Jaltevio.System;

namespace Jaltevio.IO
{
	/// <summary>
	/// Writes objects of one type to files with the extensions it lists.
	/// </summary>
	public interface IWriter
	{
		string Description { get; }

		/// <summary>
		/// The type of the objects written.
		/// </summary>
		Type Type { get; }

		IStringCollection Extensions { get; }

		void Write(string fileName, object source);

		void Write(string fileName, object source, ConversionOptionsEnum conversionOptions);
	}
}
