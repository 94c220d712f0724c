/*
 * Extends a network optimizer base with a nested DefaultValuesClass, whose properties read and
 * write defaults held as shared static state behind Module1 functions; one static instance exposes
 * them. Dispose(bool) releases this class's proxy on the disposing path and then chains to the
 * base Dispose. A try/finally makes the base call run even if releasing the proxy throws.
 */
#pragma warning disable 1591

namespace Jaltevio.NeuralNetworks
{
	using global::System;
	using global::System.Collections;
	using global::System.ComponentModel;
	using global::System.Data;
	using global::System.Diagnostics;
	using global::System.Runtime.InteropServices;
	using global::System.Xml.Serialization;

	using Jaltevio.Interop;

	using Jaltevio.System.Serialization.Binary;

	public partial class SingleValroRexworkOptimizer : NetworkOptimizerBase, ISingleValroRexworkOptimizer, Jaltevio.System.Serialization.Binary.ISerializable
	{
		public class DefaultValuesClass
		{

			/// <summary>
			/// Each property forwards straight to a static Module1 getter or setter and stores
			/// nothing, so every DefaultValuesClass instance reads and writes the same values.
			/// </summary>
			public double ValidationRatio { get => Module1.SingleValroRexworkOptimizer_get_ValidationRatio(); set => Module1.SingleValroRexworkOptimizer_set_ValidationRatio(value); }

			public bool SplitSamples { get => Module1.SingleValroRexworkOptimizer_get_SplitSamples(); set => Module1.SingleValroRexworkOptimizer_set_SplitSamples(value); }

			/// <summary>
			/// Both casts are numeric, so BalanceLearnSamplesModeEnum and
			/// BalanceLearnSamplesModeEnumTag must keep the same member values, or settings will
			/// map to the wrong mode.
			/// </summary>
			public BalanceLearnSamplesModeEnum BalanceLearnSamples { get => (BalanceLearnSamplesModeEnum)Module1.SingleValroRexworkOptimizer_get_BalanceLearnSamples(); set => Module1.SingleValroRexworkOptimizer_set_BalanceLearnSamples((Jaltevio.NeuralNetworks.BalanceLearnSamplesModeEnumTag)value); }

			public int MinNeurons { get => (int)Module1.SingleValroRexworkOptimizer_get_MinNeurons(); set => Module1.SingleValroRexworkOptimizer_set_MinNeurons(value); }

			public int MaxNeurons { get => (int)Module1.SingleValroRexworkOptimizer_get_MaxNeurons(); set => Module1.SingleValroRexworkOptimizer_set_MaxNeurons(value); }

			public bool ConfirmResult { get => Module1.SingleValroRexworkOptimizer_get_ConfirmResult(); set => Module1.SingleValroRexworkOptimizer_set_ConfirmResult(value); }

			public bool StopIfEvaluationIncrease { get => Module1.SingleValroRexworkOptimizer_get_StopIfEvaluationIncrease(); set => Module1.SingleValroRexworkOptimizer_set_StopIfEvaluationIncrease(value); }

			public bool UseOneNeuronIfTwoClasses { get => Module1.SingleValroRexworkOptimizer_get_UseOneNeuronIfTwoClasses(); set => Module1.SingleValroRexworkOptimizer_set_UseOneNeuronIfTwoClasses(value); }
		}

		public static DefaultValuesClass DefaultValues => m_defaultValues;

		/// <summary>
		/// Created once at type initialization and shared by all callers of DefaultValues.
		/// </summary>
		private static DefaultValuesClass m_defaultValues = new DefaultValuesClass();

		/// <summary>
		/// The null-conditional call makes this a no-op for an optimizer that never created a
		/// proxy.
		/// </summary>
		private void DisposeProxy()
		{		((IDisposable)m_proxy)?.Dispose();
			GC.KeepAlive(this);

		}
		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeProxy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				// With disposing false only the base runs, and the proxy is left alone on that
				// path.
				base.Dispose(false);
			}
		}
	}
}
namespace Jaltevio.Interop.Template
{
	internal class SingleValroRexworkOptimizerProxy : SafeProxyHandle
	{
		internal unsafe global::Jaltevio.Interop.Template.NativeProxyState* Proxy() { return (global::Jaltevio.Interop.Template.NativeProxyState*)Handle; }
	}
}
namespace Jaltevio.NeuralNetworks
{
	internal class ISingleValroRexworkOptimizerRegistration : Jaltevio.Interop.IConversionRegistration
	{
	}
}

#pragma warning restore 1591
