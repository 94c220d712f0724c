/*
 * Stores image signatures, each with a string image id and an int class id. UpdateTfIdf and
 * TfIdfIsUpToDate expose its TF-IDF state. FindNearestImages returns Key and double score pairs
 * for a query signature.
 */
using System;
using System.Runtime.InteropServices;
using Jaltevio.ObjectSets.Classification.ImageSignature;
using Jaltevio.System;

namespace Jaltevio.ObjectSets.Classification.ImageSignature
{
    public interface IBOWReferenceDatabase
    {
        void AddImage(global::System.String imageId, global::System.Int32 classId, global::System.Single[] signature);

        void UpdateTfIdf();

        [return: MarshalAs(UnmanagedType.U1)]
        global::System.Boolean TfIdfIsUpToDate();

        Jaltevio.System.Collections.Generic.Pair<Key, global::System.Double>[] FindNearestImages(global::System.Single[] signature);
    }
}
