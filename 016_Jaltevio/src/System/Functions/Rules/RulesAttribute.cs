using System;
using Jaltevio.System.Functions;

namespace Jaltevio.System.Functions.Rules {
    /// <summary>
    /// Class implementing the Rules attribute.
    /// </summary>
    public class RulesAttribute : Attribute {
        /// <summary>
        /// Only the name is stored; the function is not resolved here.
        /// </summary>
        private string m_functionName;

        /// <summary>
        /// Name of the rule checking function corresponding to 
        /// parameters implying this attribute.
        /// </summary>
        public string FunctionName {
            get {
                return m_functionName;
            }
        } 

        /// <summary>
        /// Constructor of the RulesAttribute class.
        /// </summary>
        /// <param name="functionName">Name of a rules function.</param>
        public RulesAttribute(string functionName) {
            // Accepted as given, including null.
            m_functionName = functionName;
        }
    }
}
