using System;

namespace Jaltevio.System.Functions {
    /// <summary>
    /// Defines the default overload to be used when a method has more than
    /// one overload.
    /// </summary>
    public class DefaultOverloadAttribute : Attribute {    

        /// <summary>
        /// Initializes a new instance of the DefaultOverloadAttribute class.
        /// </summary>
        public DefaultOverloadAttribute() {
        }
    }

    /// <summary>
    /// Invalidates the current progress of a script during the execution on its branch.
    /// </summary>
    public class NoProgressAttribute : Attribute {
        /// <summary>
        /// Initializes the attribute's state.
        /// </summary>
        public NoProgressAttribute() {
        }
    }

    /// <summary>
    /// Marks a function regarding the progress of a script during its execution.
    /// </summary>
    public class ProgressAttribute : Attribute {
        /// <summary>
        /// Initializes the attribute's state.
        /// </summary>
        public ProgressAttribute() {
        }
    }

    /// <summary>
    /// Specifies the description of the elements included in a method overload.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class OverloadsDescriptionAttribute : Attribute {
        /// <summary>
        /// Multiple instances are not allowed, so there is at most one description per method.
        /// </summary>
        private string m_description;

        /// <summary>
        /// Returns the description of the elements included in a method overload.
        /// </summary>
        public string Description {
            get {
                return m_description;
            }
        }

        /// <summary>
        /// Initializes a new instance of the OverloadsDescriptionAttribute class.
        /// </summary>
        public OverloadsDescriptionAttribute(string description) {
            // Stored as given.
            m_description = description;
        }
    }
}
