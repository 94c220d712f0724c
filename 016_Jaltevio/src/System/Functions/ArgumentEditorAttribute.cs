using System;

namespace Jaltevio.System.Functions {
    /// <summary>
    /// Specifies the editor to be connected to a data type used as an argument to the function.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ArgumentEditorAttribute : Attribute {
        /// <summary>
        /// Zero-based, as in the other argument attributes.
        /// </summary>
        private int m_argumentIndex;
        /// <summary>
        /// A type name, not a Type, so it is resolved by the reader.
        /// </summary>
        private string m_typeName;

        /// <summary>
        /// Gets the zero-based index representing the argument on which 
        /// the editor is defined for.	
        /// </summary>
        public int ArgumentIndex {
            get {
                return m_argumentIndex;
            }
        }

        /// <summary>
        /// Gets the name of the type of the editor defined for the argument.
        /// </summary>
        public string TypeName {
            get {
                return m_typeName;
            }
        }

        /// <include file='../doc/Scripting/FunctionAttributes.xml' path='Functions/ArgumentEditorDoc/ArgumentEditorConstructor(int,string)' />
        public ArgumentEditorAttribute(int argumentIndex, string typeName) {
            // Neither value is checked here.
            m_argumentIndex = argumentIndex;
            m_typeName = typeName;
        }
    }
}
