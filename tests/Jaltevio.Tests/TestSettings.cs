using Xunit;

// The library's state (translator, handlers, native stand-in) is process-wide: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Method)]
	internal sealed class ModuleInitializerAttribute : Attribute
	{
	}
}

namespace Jaltevio.Tests
{
	internal static class BehindTheLicence
	{
		/// <summary>
		/// The licence check of Library.Initialize refuses (no licence here): the tests start behind
		/// it, where the initialization goes on once the licence is accepted.
		/// </summary>
		[global::System.Runtime.CompilerServices.ModuleInitializer]
		internal static void Start()
		{
			Library.InitializeModules();
		}
	}
}
