using System;

namespace Jaltevio.IO
{
	/// <summary>
	/// Options of reading and writing files: what is converted when a file does not hold the
	/// object's own type, what is read or written with the object, and how the user is involved.
	/// </summary>
	[Flags]
	public enum ConversionOptionsEnum
	{
		/// <summary>No option: the object is read or written as it is.</summary>
		None = 0,
		/// <summary>The options used when none are given.</summary>
		Default = None,
		/// <summary>The data is not converted to another type.</summary>
		NoConversion = 0x1,
		/// <summary>The data is read into the object given.</summary>
		Read = 0x2,
		/// <summary>A new object is created for the data read.</summary>
		Create = 0x4,
		/// <summary>The display settings (view) are read or written with the object.</summary>
		View = 0x8,
		/// <summary>No message is shown.</summary>
		Silent = 0x10,
		/// <summary>The user is asked before the data is converted.</summary>
		AskWhenConverting = 0x20,
		/// <summary>A macro read is run.</summary>
		RunMacro = 0x40,
		/// <summary>The operation is written to the script recorder's log.</summary>
		LoggingActivated = 0x80,
		/// <summary>The data is promoted to a wider type when it cannot be read as it is.</summary>
		Promote = 0x100,
		/// <summary>The data is read into the object targeted only.</summary>
		Targeted = 0x200,
		/// <summary>Only the file is read or written, without its side files.</summary>
		FileOnly = 0x400,
		/// <summary>The data is kept on disk and read when needed.</summary>
		Disk = 0x800,
		/// <summary>The data is read into memory.</summary>
		InMemory = 0x1000,
		/// <summary>The data read is used at once.</summary>
		Utilize = 0x2000,
		/// <summary>A dialog may be shown to the user.</summary>
		AllowUI = 0x4000,
		/// <summary>The texts read are translated.</summary>
		TranslateLoaded = 0x8000,
		/// <summary>The content of the object is read or written.</summary>
		Content = 0x10000,
		/// <summary>The regions of interest are read or written with the image.</summary>
		RegionsOfInterest = 0x20000,
		/// <summary>Every option.</summary>
		All = 0x3FFFF
	}
}
