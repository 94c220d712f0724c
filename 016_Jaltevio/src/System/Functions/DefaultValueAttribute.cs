using System;

namespace Jaltevio.System.Functions {
    /// <summary>
    /// Defines default values for method arguments in the scripting framework.
    /// </summary>
    /// <remarks>
    /// This attribute can be used to specify the default value that will be used when a parameter is not 
    /// given in the function call.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class DefaultValueAttribute : Attribute {
        /// <summary>
        /// Exactly one of the three constructors runs, so only its fields are set; the others keep
        /// null.
        /// </summary>
        private int m_argumentIndex;
        private object m_value;
        private Type m_type;
        private string m_typeName;
        private object[] m_args;

        /// <summary>
        /// Gets the argument index that this DefaultValue links to.
        /// </summary>
        public int ArgumentIndex {
            get {
                return m_argumentIndex;
            }
        }

        /// <summary>
        /// Gets the value that acts as the default value.
        /// </summary>
        public object Value {
            get {
                return m_value;
            }
        }

        /// <summary>
        /// Gets the type that will be used to create the default value.
        /// </summary>
        public Type Type {
            get {
                return m_type;
            }
        }

        /// <summary>
        /// Gets the name of the type that will be used to create the default value.
        /// </summary>
        public string TypeName {
            get {
                return m_typeName;
            }
        }

        /// <summary>
        /// Gets the collection of parameters that will be used to construct the objects.
        /// </summary>
        public object[] Args {
            get {
                return m_args;
            }
        }

        /// <summary>
        /// Initializes a new instance of the class and sets the value of the type name, the
        /// index number, and the argument collection of the parameter.
        /// </summary>
        /// <param name="argumentIndex">The zero-based index of the argument.</param>
        /// <param name="typeName">The name of the type of the object that this attribute is
        ///	 known as.</param>
        /// <param name="args">A collection of objects that represent the arguments of the member.
        ///	</param>
        public DefaultValueAttribute(int argumentIndex, string typeName, object[] args) {
            // Keeps only the type name and leaves Type and Value null.
            m_argumentIndex = argumentIndex;
            m_typeName = typeName;
            // Stored by reference; the caller's array is not copied.
            m_args = args;
        }

        /// <summary>
        /// Initializes a new instance of the class and sets the value of the type, the index
        /// number, and the argument collection of the parameter.
        /// </summary>
        /// <param name="argumentIndex">The zero-based index of the argument.</param>
        /// <param name="type">The type of the object that this attribute is known as.</param>
        /// <param name="args">A collection of objects that represent the arguments of the member.
        ///	</param>
        public DefaultValueAttribute(int argumentIndex, Type type, object[] args) {
            // Keeps the Type and leaves TypeName and Value null.
            m_argumentIndex = argumentIndex;
            m_type = type;
            m_args = args;
        }

        /// <summary>
        /// Initializes a new instance of the class and sets the value and index number
        /// of the parameter.
        /// </summary>
        /// <param name="argumentIndex">The zero-based index of the argument.</param>
        /// <param name="value">The object to be used as the default value.</param>
        public DefaultValueAttribute(int argumentIndex, object value) {
            // A literal default. Type, TypeName and Args stay null, so a null value is
            // indistinguishable from an unset one here.
            m_argumentIndex = argumentIndex;
            m_value = value;
        }
    }
}
