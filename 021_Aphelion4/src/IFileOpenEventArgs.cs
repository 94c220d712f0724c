using Jaltevio.System;

namespace Aphelion4
{
	/// <summary>
	/// Handlers may set Cancelled, or clear AllowOpen and give a DenialDescription.
	/// </summary>
	public delegate void FileOpenEventHandler(object sender, IFileOpenEventArgs e);

	/// <summary>
	/// Provides data for the event raised when a file is opened.
	/// </summary>
	public interface IFileOpenEventArgs
	{
		string FileName
		{
			get;
		}
		/// <summary>
		/// Settable so a handler can supply the object that was opened.
		/// </summary>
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
	}
}
