namespace Jaltevio.NeuralNetworks
{
	/// <summary>
	/// The weights of a neuron, by input.
	/// </summary>
	public interface IWeightIndexer
	{
	}

	/// <summary>
	/// The layers of a network, read only.
	/// </summary>
	public interface IReadOnlyNeuronLayerIndexer
	{
	}

	/// <summary>
	/// The colours a learning engine viewer draws with.
	/// </summary>
	public interface IColorIndexer
	{
	}
}

namespace Jaltevio.NeuralNetworks.ActivationFunctions
{
	/// <summary>
	/// Activation function that passes its input through unchanged.
	/// </summary>
	public interface IIdentity
	{
	}
}

namespace Jaltevio.NeuralNetworks.CompositionFunctions
{
	/// <summary>
	/// Composition function that sums the inputs, each times its weight.
	/// </summary>
	public interface IWeightedSum
	{
	}
}

namespace Jaltevio.NeuralNetworks.BackPropagation
{
	/// <summary>
	/// The termination conditions of a back-propagation engine.
	/// </summary>
	public interface ITerminationConditionCollection : global::System.Collections.Generic.IList<ITerminationCondition>
	{
	}
}

namespace Jaltevio.NeuralNetworks.Classification
{
	public delegate void NeuralNetworkClassifierGeneratorEventHandler(object sender, INeuralNetworkClassifierGeneratorEventArgs e);

	/// <summary>
	/// What a neural network classifier generator event reports.
	/// </summary>
	public enum NeuralNetworkClassifierGeneratorEventTypeEnum : ushort
	{
	}

	/// <summary>
	/// Generator of multiple one-against-all neural network classifiers.
	/// </summary>
	public interface IMONNAGenerator
	{
	}

	/// <summary>
	/// Generator of single-layer neural network classifiers.
	/// </summary>
	public interface ISingleValroRexworkClassifierGenerator
	{
	}
}

namespace Jaltevio.Math.Classification
{
	/// <summary>
	/// The inner classifiers of a multi-class classifier, by class pair.
	/// </summary>
	public interface IClassifierIndexer
	{
	}

	/// <summary>
	/// The class subsets of a multi-class classifier, by class pair.
	/// </summary>
	public interface ISubsetIndexer
	{
	}

	/// <summary>
	/// The deviations of a multi-class classifier, by class pair.
	/// </summary>
	public interface IDeviationIndexer
	{
	}
}
