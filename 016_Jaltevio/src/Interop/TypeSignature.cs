using System;

namespace Jaltevio.Interop
{
	/// <summary>
	/// A type signature given by its parts: full type names, the first one being the type and the
	/// others its type arguments.
	/// </summary>
	public class TypeSignature
	{
		private object[] m_parts;

		public TypeSignature(object[] parts)
		{
			m_parts = parts;
		}

		public override string ToString()
		{
			if (m_parts == null || m_parts.Length == 0)
			{
				return string.Empty;
			}
			if (m_parts.Length == 1)
			{
				return Convert.ToString(m_parts[0]);
			}
			string[] arguments = new string[m_parts.Length - 1];
			for (int i = 1; i < m_parts.Length; i++)
			{
				arguments[i - 1] = Convert.ToString(m_parts[i]);
			}
			return Convert.ToString(m_parts[0]) + "<" + string.Join(",", arguments) + ">";
		}
	}
}
