using System;
using System.Reflection;

namespace Jaltevio.System
{
	public partial class Helper
	{
		/// <summary>
		/// Returns a value indicating if the file is a .NET assembly (as opposed to a native
		/// library). A file that cannot be read is not one.
		/// </summary>
		public static bool IsDotNetAssembly(string fileName)
		{
			try
			{
				AssemblyName.GetAssemblyName(fileName);
				return true;
			}
			catch (BadImageFormatException)
			{
				return false;
			}
			catch (global::System.IO.IOException)
			{
				return false;
			}
		}
	}
}
