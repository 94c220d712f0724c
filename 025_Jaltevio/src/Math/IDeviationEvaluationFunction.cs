/*
 * Scores untyped data as one double deviation, plugged into selectors, generators and termination
 * conditions.
 */
namespace Jaltevio.Math {

    public interface IDeviationEvaluationFunction
    {
        double Evaluate(object data);
    }
}
