using Jaltevio.Classification.RandomForest;

namespace Jaltevio.ClassifierBuilder
{
  internal partial class Project
  {
    /// <summary>
    /// The number of inputs the classifier takes: a MONNA's input count, a fuzzy-logic
    /// classifier's variable count, a random forest's feature count; 0 for another.
    /// </summary>
    private int InputCount(object classifier)
    {
      if (classifier is Jaltevio.NeuralNetworks.Classification.MONNA)
        return (classifier as Jaltevio.NeuralNetworks.Classification.MONNA).InputCount;
      if (classifier is Jaltevio.Math.Classification.FuzzyLogic.IClassifier)
        return (classifier as Jaltevio.Math.Classification.FuzzyLogic.IClassifier).VariableCount;
      if (classifier is RandomForest)
        return (classifier as RandomForest).FeatureCount;
      return 0;
    }
  }
}
