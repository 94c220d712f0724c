/*
 * Handler signature and arguments for a file open: handlers see the file name, can supply the
 * opened object, cancel, or deny opening with a localized reason.
 */
using System;
using Jaltevio.System;

namespace Aphelion4
{
	public delegate void FileOpenEventHandler(object sender, IFileOpenEventArgs e);

	public interface IFileOpenEventArgs
	{
		string FileName
		{
			get;
		}

		object Object
		{
			get;
			set;
		}

		bool Cancelled
		{
			get;
			set;
		}
		
		bool AllowOpen
		{
			get;
			set;
		}
		
		LIString DenialDescription
		{
			get;
			set;
		}
	} // interface IFileOpenEventArgs
} // namespace Aphelion4
