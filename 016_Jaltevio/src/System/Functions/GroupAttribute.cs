using System;

namespace Jaltevio.System.Functions {
    /// <summary>
    /// Specified the group of functions a given function belongs to.
    /// </summary>
    public class GroupAttribute : Attribute {
        /// <summary>
        /// Only holds the name; grouping is done by the code that reads it.
        /// </summary>
        private string m_groupName;

        /// <summary>
        /// Gets the group name of a function.
        /// </summary>
        public string GroupName {
            get {
                return m_groupName;
            }
        }

        /// <summary>
        /// Initializes a new instance of the GroupAttribute class.
        /// </summary>
        public GroupAttribute(string groupName) {
            // Accepted as given, including null.
            m_groupName = groupName;
        }
    }
}
