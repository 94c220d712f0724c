using System.Runtime.InteropServices;

namespace Jaltevio.ObjectSets.Matching
{
    /// <summary>
    /// Options of matching two object sets by their descriptors.
    /// </summary>
    public class DescriptorMatchingOptions
    {
        /// <summary>
        /// How many of the best matches are kept before the transform is fitted.
        /// </summary>
        public int PreselectionMatchesCount
        {
            get;
            set;
        }

        /// <summary>
        /// Whether every match is given back, not only those that fit the transform.
        /// </summary>
        public bool GetAllMatches
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Whether the preselected matches are given back.
        /// </summary>
        public bool GetPreselectedMatches
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Whether a full affine transform is fitted rather than a similarity.
        /// </summary>
        public bool FullAffineTransform
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }
    }

    /// <summary>
    /// Results of matching two object sets by their descriptors, read from the engine's results.
    /// </summary>
    public class DescriptorMatchingResults
    {
        internal unsafe DescriptorMatchingResults(global::Jaltevio_.ObjectSets.Matching.DescriptorMatchingResults* unmanagedObject)
        {
        }
    }
}
