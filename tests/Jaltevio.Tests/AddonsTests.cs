using Jaltevio.Math.DeviationEvaluationFunctions;
using Jaltevio.NeuralNetworks.ActivationFunctions;
using Jaltevio.NeuralNetworks.CompositionFunctions;
using Xunit;

namespace Jaltevio.Tests
{
	public class AddonsTests
	{
		[Fact]
		public void NeuralNetworkWrappersAreCreatedAndDisposedOverTheEngineStandIn()
		{
			var measure = new MeanSquareError();
			Assert.NotNull(measure.ProxyHandle);
			measure.Dispose();
			// Disposing again only zeroes the same handle once more.
			measure.Dispose();

			using (var rate = new BalancedErrorRate())
				Assert.Same(rate.ProxyHandle, rate.ProxyHandle);

			// Identity and WeightedSum release a handle that ProxyHandle must have created first.
			var identity = new Identity();
			Assert.NotNull(identity.ProxyHandle);
			identity.Dispose();
			var sum = new WeightedSum();
			Assert.NotNull(sum.ProxyHandle);
			sum.Dispose();
		}
	}
}
