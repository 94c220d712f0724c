/*
 * Attaches to a function method by putting a new DescriptorMatchingOptions into the argument
 * editor at the given index and registering itself in the method's interactors.
 */
using System.Collections.Generic;
using static Jaltevio.Library;
using Jaltevio.System;
using Jaltevio.System.Functions;

namespace Jaltevio.ObjectSets.Matching {
	
	public class RegisterInteractor : IMethodInteractor {
		FunctionView.Method m_method;
		int m_optionsArgIndex;
		static List<object> m_options = new List<object>();
		static Dictionary<object, string> m_errorMessages = new Dictionary<object, string>();

		/// <summary>
		/// Cloning runs the constructor, so the cloned method's options argument is reset to new
		/// default options.
		/// </summary>
		public IMethodInteractor Clone(FunctionView.Method clonedMethod) {
			return new RegisterInteractor(clonedMethod, m_optionsArgIndex);
		}
		
		public RegisterInteractor(FunctionView.Method method, int optionsArgIndex) {
			m_method = method;
			m_optionsArgIndex = optionsArgIndex;
			
			method.Editor(optionsArgIndex).Value = new DescriptorMatchingOptions();
			
			method.Interactors.Add(this);
		}
	}
}
