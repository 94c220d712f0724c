/*
 * Bundles a help request about a method: the reflected method, its signature text and its name are
 * set once by the constructor and only read afterwards.
 */
using System.Reflection;

namespace Jaltevio.System.Functions
{
	public class HelpRequestedEventArgs
	{
		private MethodInfo m_method          = null;
		private string     m_methodSignature = null;
		private string     m_methodName      = null;
		private bool       m_handled         = false;

		public MethodInfo Method
		{
			get
			{
				return m_method;
			}
		}

		public string MethodSignature
		{
			get
			{
				return m_methodSignature;
			}
		}

		public string MethodName
		{
			get
			{
				return m_methodName;
			}
		}

		/// <summary>
		/// Starts false and is the only value that can change after construction, so a handler can
		/// set it.
		/// </summary>
		public bool Handled
		{
			get
			{
				return m_handled;
			}
			set
			{
				m_handled = value;
			}
		}

		public HelpRequestedEventArgs(MethodInfo method, string methodSignature, string methodName)
		{
			m_method          = method;
			m_methodSignature = methodSignature;
			m_methodName      = methodName;
		}
	}
}
