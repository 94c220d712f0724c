// SafeProxyHandle<T>::Proxy() of the C++/CLI wrappers: the handle's native pointer, read as the
// proxy type of the wrapper that holds it. Each wrapper's GetProxy() reads it through one of the
// conversions below; add a conversion for a new proxy type beside its wrapper.
using Jaltevio.Interop;

internal static class SafeProxyHandleExtensions
{
	internal static unsafe SafeProxyPointer Proxy(this SafeProxyHandle handle)
	{
		return new SafeProxyPointer(handle.Handle);
	}
}

internal unsafe partial struct SafeProxyPointer
{
	private readonly void* m_pointer;

	internal SafeProxyPointer(void* pointer)
	{
		m_pointer = pointer;
	}

	public static implicit operator global::Jaltevio.Interop.Template.BalancedErrorRateNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.BalancedErrorRateNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.BalancedMeanSquareErrorNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.BalancedMeanSquareErrorNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.BesselJProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.BesselJProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.BesselKProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.BesselKProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.BestDatasNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.BestDatasNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.CollectionNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.CollectionNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.CubicProxyStruct*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.CubicProxyStruct*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.ErrorRateNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.ErrorRateNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.EventArgsNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.EventArgsNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.ExponentialProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.ExponentialProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.GaussianProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.GaussianProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.GeneratorNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.GeneratorNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.HyperbolicTangentNative*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.HyperbolicTangentNative*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.IdentityNative*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.IdentityNative*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.LinearNative*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.LinearNative*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.MaxEpochCountNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.MaxEpochCountNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.MaxEpochCountSinceMinCostNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.MaxEpochCountSinceMinCostNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.MaxEpochOfIncreasingCostNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.MaxEpochOfIncreasingCostNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.MeanSquareErrorNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.MeanSquareErrorNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.MinAverageBlockDescentNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.MinAverageBlockDescentNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.ModelNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.ModelNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBaseProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBaseProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBufferD*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBufferD*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBufferF*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBufferF*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBufferG*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBufferG*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeBufferH*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeBufferH*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeFeatureSelectorProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeFeatureSelectorProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeProxyPointer*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeProxyPointer*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.NativeProxyState*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.NativeProxyState*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.ProxyStruct*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.ProxyStruct*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.SigmoidNative*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.SigmoidNative*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.SinusCardinalProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.SinusCardinalProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.SphericalProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.SphericalProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.StorerNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.StorerNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.TemplateBlockA*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.TemplateBlockA*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.TemplateBlockB*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.TemplateBlockB*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.ThresholdNative*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.ThresholdNative*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.Interop.Template.VariogramNativeProxy*(SafeProxyPointer pointer) { return (global::Jaltevio.Interop.Template.VariogramNativeProxy*)pointer.m_pointer; }
	public static implicit operator global::Jaltevio.NeuralNetworks.NeuralBufferD*(SafeProxyPointer pointer) { return (global::Jaltevio.NeuralNetworks.NeuralBufferD*)pointer.m_pointer; }
}
