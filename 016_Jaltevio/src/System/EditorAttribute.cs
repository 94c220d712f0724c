using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace Jaltevio.System {
    /// <summary>
    /// Used to assign a property's editor, such as a value or collection editor.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class EditorAttribute : Attribute {
        /// <summary>
        /// May be null if null was passed; no check is made.
        /// </summary>
        private Type m_type;

        /// <summary>
        /// Gets the type of the editor.
        /// </summary>
        public Type Type {
            get {
                return m_type;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EditorAttribute"/> class using the specified <paramref name="type"/>.
        /// </summary>
        public EditorAttribute(Type type) {
            // Stored as given.
            m_type = type;
        }
    }
}
