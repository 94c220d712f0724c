using Jaltevio.IO;

namespace Jaltevio.ObjectSets.Classification
{
  internal partial class ClassifierReader
  {
    /// <summary>
    /// Reads the file into the classifier given; the conversion options and properties are
    /// ignored, as in the other overloads.
    /// </summary>
    public void Read (string fileName, object target, ConversionOptionsEnum conversionOptions, Jaltevio.System.IExtendedPropertyDictionary extendedProperties)
    {
      ((Classifier)target).Read (fileName);
    }
  }
}
