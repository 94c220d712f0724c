/*
 * Declares a single Classify method that takes an object set and a minimum score as a double.
 */
using System;

namespace Jaltevio.ObjectSets.Classification
{
    public interface IClassifier
    {
        void Classify(IObjectSet objectSet, global::System.Double minimumScore);
    }
}
