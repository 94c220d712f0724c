using System;

namespace Jaltevio.System {
    /// <summary>
    /// A base for NewImageAllowed and NewObjectSetAllowed, which hold the argument indices that may
    /// contain newly created objects.
    /// </summary>
    public class NewObjectAllowedAttribute : Attribute {
        private int[] m_argumentIndices;

        public int[] ArgumentIndices {
            get {
                return m_argumentIndices;
            }
        }

        /// <summary>
        /// Returns whether the specified argument index is contained
        /// in the list of accepted arguments.
        /// </summary>
        /// <param name="argumentIndex">The index of the argument to
        /// be tested.</param>
        /// <returns>True if the argument involved may contain a newly
        /// created object.</returns>
        public bool Contains(int argumentIndex) {
            // Linear search; duplicate indices do not matter.
            int[] array = this.m_argumentIndices;
            // Throws NullReferenceException only when the array constructor was given null.
            for (int index = 0; index < array.Length; index++) {
                int value = array[index];
                if (argumentIndex == value) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Initializes a new instance of the class and sets the indexes of the arguments.
        /// </summary>
        /// <param name="argumentIndex1">An integer representing the index of the first argument.
        /// </param>
        /// <param name="argumentIndex2">An integer representing the index of the second argument.
        /// </param>
        /// <param name="argumentIndex3">An integer representing the index of the third argument.
        /// </param>
        public NewObjectAllowedAttribute(int argumentIndex1, int argumentIndex2, int argumentIndex3) {
            this.m_argumentIndices = new int[]
			{
				argumentIndex1,
				argumentIndex2,
				argumentIndex3
			};
        }

        /// <summary>
        /// Initializes a new instance of the class and sets the indexes of the arguments.
        /// </summary>
        /// <param name="argumentIndex1">An integer representing the index of the first argument.
        /// </param>
        /// <param name="argumentIndex2">An integer representing the index of the second argument.
        /// </param>
        public NewObjectAllowedAttribute(int argumentIndex1, int argumentIndex2) {
            this.m_argumentIndices = new int[]
			{
				argumentIndex1,
				argumentIndex2
			};
        }

        /// <summary>
        /// Initializes a new instance of the class and sets the indexes of the arguments.
        /// </summary>
        /// <param name="argumentIndex">An integer representing the index of the argument.</param>
        public NewObjectAllowedAttribute(int argumentIndex) {
            this.m_argumentIndices = new int[]
			{
				argumentIndex
			};
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public NewObjectAllowedAttribute() {
            // With no indices, Contains is false for every argument.
            this.m_argumentIndices = new int[0];
        }

        /// <summary>
        /// Initializes a new instance of the class and sets the argument indexes.
        /// </summary>
        /// <param name="argumentIndices">An integer that represents the index of the arguments.
        /// </param>
        public NewObjectAllowedAttribute(int[] argumentIndices) {
            // Stores the caller's array by reference.
            this.m_argumentIndices = argumentIndices;
        }
    }
}
