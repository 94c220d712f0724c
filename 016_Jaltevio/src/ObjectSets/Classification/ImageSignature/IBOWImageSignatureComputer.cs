/*
 * Turns descriptor object sets into a dictionary of nbWords words with BuildDictionary, and
 * IsDictionaryComputed reports whether that dictionary exists. ComputeSignature then maps either a
 * descriptor object set or an image to a float array. FindNearestImages takes the same two kinds
 * of input plus an IBOWReferenceDatabase, and returns Key and score pairs.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.Images;
using Jaltevio.ObjectSets;
using Jaltevio.System;

namespace Jaltevio.ObjectSets.Classification.ImageSignature
{
    public interface IBOWImageSignatureComputer
    {
        void BuildDictionary(IObjectSet[] descriptorFiles, global::System.Int32 nbLearningDescriptors, global::System.Int32 nbWords);

        /// <summary>
        /// U1 marshals the Boolean as a single byte, the size of a native C++ bool, rather than the
        /// four-byte default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean IsDictionaryComputed();

        global::System.Single[] ComputeSignature(IObjectSet descriptorsOS);

        global::System.Single[] ComputeSignature(IImage image);

        Jaltevio.System.Collections.Generic.Pair<Key, global::System.Double>[] FindNearestImages(IObjectSet descriptorsOS, IBOWReferenceDatabase referenceDatabase);

        Jaltevio.System.Collections.Generic.Pair<Key, global::System.Double>[] FindNearestImages(IImage image, IBOWReferenceDatabase referenceDatabase);
    }
}
