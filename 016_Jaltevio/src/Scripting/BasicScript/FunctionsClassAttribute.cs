using System;

namespace Jaltevio.Scripting.BasicScript
{
	/// <summary>
	/// Specifies the prefix to use for the functions in the class.
	/// </summary>
	public class FunctionsClassAttribute : Attribute 
	{
		/// <summary>
		/// Null when the parameterless constructor is used.
		/// </summary>
		private string m_prefix;

		public FunctionsClassAttribute (string prefix) 
		{
			m_prefix = prefix;
		}

		/// <summary>
		/// Initializes the state of the attribute.
		/// </summary>
		public FunctionsClassAttribute()
		{
		}
		
		/// <summary>
		/// Settable, unlike most attributes here.
		/// </summary>
		public string Prefix 
		{
			get 
			{
				return m_prefix;
			}
			set 
			{
				m_prefix = value;
			}
		}
	}
}
