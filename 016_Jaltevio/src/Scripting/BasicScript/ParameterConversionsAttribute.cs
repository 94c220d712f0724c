/*
 * Method attribute, repeatable per method, pairing one parameter index with a conversions string,
 * both kept as read-write properties.
 */
using System;

namespace Jaltevio.Scripting.BasicScript
{

	[AttributeUsage(AttributeTargets.Method,AllowMultiple = true)]
	public class ParameterConversionsAttribute : Attribute
	{
		private int m_parameterIndex;
		private string m_conversions;

		public int ParameterIndex
		{
			get
			{
				return m_parameterIndex;
			}
			set
			{
				m_parameterIndex = value;
			}
		}

		public string Conversions
		{
			get
			{
				return m_conversions;
			}
			set
			{
				m_conversions = value;
			}
		}

		/// <summary>
		/// Sets both values through the public setters, which named attribute arguments can also
		/// use.
		/// </summary>
		public ParameterConversionsAttribute(int parameterIndex,string conversions)
		{
			ParameterIndex = parameterIndex;
			Conversions = conversions;
		}
	}
}
