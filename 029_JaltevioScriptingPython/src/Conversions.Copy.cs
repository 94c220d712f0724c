using Jaltevio.ObjectSets;

namespace Jaltevio.Scripting.Python
{
    /// <summary>
    /// The copies between an attribute and the memory of a NumPy array, which the first commit does
    /// not hold: element i is the value of the object of the i-th key of the object set.
    /// </summary>
    public partial class Conversions
    {
        /// <summary>
        /// Writes the values of the attribute into the array at target; an object without a value
        /// gets undefined.
        /// </summary>
        private static unsafe void CopyValues<T>(IAttribute attribute, long target, T undefined) where T : unmanaged
        {
            Key[] keys = attribute.ObjectSet.Keys;
            T* values = (T*)target;
            for (int i = 0; i < keys.Length; i++)
            {
                object value = attribute[keys[i]];
                values[i] = (value == null) ? undefined : (T)value;
            }
        }

        /// <summary>
        /// Sets the values of the attribute from the array at source.
        /// </summary>
        private static unsafe void CopyValues<T>(long source, IAttribute attribute) where T : unmanaged
        {
            Key[] keys = attribute.ObjectSet.Keys;
            T* values = (T*)source;
            for (int i = 0; i < keys.Length; i++)
            {
                attribute[keys[i]] = values[i];
            }
        }
    }
}
