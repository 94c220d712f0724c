namespace Jaltevio.Math.DeviationEvaluationFunctions
{
	/// <summary>
	/// Error rate: the share of samples given a wrong class.
	/// </summary>
	public interface IErrorRate
	{
	}

	/// <summary>
	/// Error rate averaged over the classes, so each class weighs the same.
	/// </summary>
	public interface IBalancedErrorRate
	{
	}

	/// <summary>
	/// Mean of the squared deviations.
	/// </summary>
	public interface IMeanSquareError
	{
	}

	/// <summary>
	/// Mean square error averaged over the classes, so each class weighs the same.
	/// </summary>
	public interface IBalancedMeanSquareError
	{
	}
}
