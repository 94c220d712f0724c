// Stand-in entry points of the native engine for the bag-of-words image signatures (016
// ObjectSets/Classification/ImageSignature): they hold what they are given; the engine's
// dictionary, signatures and searches are not here, so a signature and a search come back empty.
using Jaltevio.System.Collections.Generic;

internal static unsafe partial class Module1
{
    internal static void BOWImageSignatureComputerBuildDictionary(void* proxy, global::Jaltevio.ObjectSets.IObjectSet[] descriptorFiles, int nbLearningDescriptors, int nbWords)
    {
        NativeStandIn.Write(proxy, "BOWImageSignatureComputer.Dictionary", nbWords);
    }

    internal static bool BOWImageSignatureComputerIsDictionaryComputed(void* proxy)
    {
        return NativeStandIn.Read<int>(proxy, "BOWImageSignatureComputer.Dictionary") > 0;
    }

    internal static float[] BOWImageSignatureComputerComputeSignature(void* proxy, object descriptors)
    {
        return new float[0];
    }

    internal static Pair<global::Jaltevio.ObjectSets.Key, double>[] BOWImageSignatureComputerFindNearestImages(void* proxy, object descriptors, global::Jaltevio.ObjectSets.Classification.ImageSignature.IBOWReferenceDatabase referenceDatabase)
    {
        return new Pair<global::Jaltevio.ObjectSets.Key, double>[0];
    }

    internal static void BOWImageSignatureComputerRead(void* proxy, global::Jaltevio.System.Serialization.Binary.IReader reader)
    {
    }

    internal static void BOWImageSignatureComputerWrite(void* proxy, global::Jaltevio.System.Serialization.Binary.IWriter writer)
    {
    }

    internal static void BOWReferenceDatabaseAddImage(void* proxy, string imageId, int classId, float[] signature)
    {
        NativeStandIn.Write(proxy, "BOWReferenceDatabase.TfIdfIsUpToDate", false);
    }

    internal static void BOWReferenceDatabaseUpdateTfIdf(void* proxy)
    {
        NativeStandIn.Write(proxy, "BOWReferenceDatabase.TfIdfIsUpToDate", true);
    }

    internal static bool BOWReferenceDatabaseTfIdfIsUpToDate(void* proxy)
    {
        return NativeStandIn.Read<bool>(proxy, "BOWReferenceDatabase.TfIdfIsUpToDate");
    }

    internal static Pair<global::Jaltevio.ObjectSets.Key, double>[] BOWReferenceDatabaseFindNearestImages(void* proxy, float[] signature)
    {
        return new Pair<global::Jaltevio.ObjectSets.Key, double>[0];
    }
}
