using System;

namespace Jaltevio.Scripting.BasicScript
{
	/// <summary>
	/// Specifies the name to use for the script command function when using the FunctionsClassAttribute.
	/// </summary>
	public class FunctionNameAttribute : Attribute {
		private string m_name;

		/// <summary>
		/// Accepted as given, including null.
		/// </summary>
		public FunctionNameAttribute(string name) {
			m_name = name;
		}

		public string Name {
			get {
				return m_name;
			}
		}
	}
}
