namespace Jaltevio.IO
{
	/// <summary>
	/// An object that can be saved to a file and tells whether its state is saved.
	/// </summary>
	public interface ISaveable
	{
		/// <summary>
		/// The file the object was read from or saved to; null when it has none.
		/// </summary>
		string FileName { get; set; }

		/// <summary>
		/// The file name offered when the object has no file yet.
		/// </summary>
		string SuggestedFileName { get; set; }

		/// <summary>
		/// True when the current state is saved.
		/// </summary>
		bool Saved { get; set; }

		/// <summary>
		/// True when the object is to be saved before it is closed.
		/// </summary>
		bool MustBeSaved { get; set; }

		/// <summary>
		/// Saves the object to FileName; returns whether it was saved.
		/// </summary>
		bool Save();
	}
}
