using System;

namespace Jaltevio.Scripting
{
	/// <summary>
	/// Specifies the index of a method argument that is recorded before the method is executed.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
	public class RecordBeforeExecutionAttribute : Attribute
	{
		/// <summary>
		/// Zero-based argument index. Several of these attributes may be placed on one method.
		/// </summary>
		private int m_argumentIndex;

		public int ArgumentIndex
		{
			get
			{
				return m_argumentIndex;
			}
		}

		/// <include file='../doc/Scripting/Attributes.xml' path='Functions/RecordBeforeExecutionDoc/RecordBeforeExecutionConstructor'/>
		public RecordBeforeExecutionAttribute(int argumentIndex)
		{
			// Not checked against the method's parameter count.
			m_argumentIndex = argumentIndex;
		}
	}
}
