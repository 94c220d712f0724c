using System;
using Jaltevio.System;

namespace Jaltevio.IO
{
	/// <summary>
	/// Reads objects of one type from files with the extensions it lists.
	/// </summary>
	public interface IReader
	{
		string Description { get; }

		/// <summary>
		/// The type of the objects read.
		/// </summary>
		Type Type { get; }

		IStringCollection Extensions { get; }

		object Read(string fileName);

		object Read(string fileName, ConversionOptionsEnum conversionOptions);

		object Read(string fileName, ConversionOptionsEnum conversionOptions, IExtendedPropertyDictionary extendedProperties);

		/// <summary>
		/// Reads the file into an existing object.
		/// </summary>
		void Read(string fileName, object target);

		void Read(string fileName, object target, ConversionOptionsEnum conversionOptions);

		/// <summary>
		/// The writer that writes what this reader reads; null when there is none.
		/// </summary>
		IWriter Writer { get; set; }
	}
}
