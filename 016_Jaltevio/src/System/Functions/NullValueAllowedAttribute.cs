using System;

namespace Jaltevio.System.Functions {
    /// <summary>
    /// Specifies the arguments that accept a null value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class NullValueAllowedAttribute : Attribute {
        /// <summary>
        /// Duplicates are kept, and the order is that of the arguments.
        /// </summary>
        private int[] m_argumentIndices;

        /// <summary>
        /// Gets an array of numbers representing the indexes of the arguments.
        /// </summary>
        /// <remarks>
        /// For [NullValueAllowed (0, 1)] ArgumentIndices would be { 0, 1 }.
        /// </remarks>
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
        /// <returns>True if the argument involved can accept a null
        /// parameter.</returns>
        public bool Contains(int argumentIndex) {
            // A linear scan; the array is small.
            int[] array = this.m_argumentIndices;
            // Throws NullReferenceException when the array constructor was given null.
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
        public NullValueAllowedAttribute(int argumentIndex1, int argumentIndex2, int argumentIndex3) {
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
        public NullValueAllowedAttribute(int argumentIndex1, int argumentIndex2) {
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
        public NullValueAllowedAttribute(int argumentIndex) {
            this.m_argumentIndices = new int[]
			{
				argumentIndex
			};
        }

        /// <summary>
        /// Initializes a new instance of the class and sets the argument indexes.
        /// </summary>
        /// <param name="argumentIndices">An integer that represents the index of the arguments.
        /// </param>
        public NullValueAllowedAttribute(int[] argumentIndices) {
            // Stores the caller's array by reference, so later changes to it show through
            // ArgumentIndices and Contains.
            this.m_argumentIndices = argumentIndices;
        }
    }
}
