using System.IO;
using System.Linq;
using System.Reflection;
using Jaltevio.HelpUtilities;
using Jaltevio.HelpUtilities.Checkers;
using Jaltevio.HelpUtilities.Invokers;
using Xunit;

namespace Jaltevio.Tests.HelpSample
{
	// A small product class and its examples, under the names the help tools map onto each other.
	public static class Counter
	{
		public static int Add(int a, int b) { return a + b; }
		public static int Sub(int a, int b) { return a - b; }
	}
}

namespace Examples.Tests.HelpSample
{
	/// <summary>
	/// The help tools map this class onto Jaltevio.Tests.HelpSample.Counter by swapping the
	/// "Examples" root for "Jaltevio". It covers Add only, so Counter is partial.
	/// </summary>
	public static class Counter
	{
		public static void Add(int a, int b) { }
	}
}

namespace Jaltevio.Tests
{
	public class HelpUtilitiesTests
	{
		/// <summary>
		/// This is the location of this test assembly. The tools load both sample classes from it.
		/// </summary>
		static readonly string s_assembly = Assembly.GetExecutingAssembly().Location;

		[Fact]
		public void ExampleInvokerWritesTheSkeletonOfAClassExamples()
		{
			ExampleInvoker invoker = new ExampleInvoker(new[] { s_assembly });
			string output = null;
			invoker.EndInvoke += message => output = message;

			// An empty member and signature make the invoker write the whole class skeleton, in
			// the product's namespace.
			invoker.Invoke("Examples.Tests.HelpSample.Counter", "", "");

			Assert.Contains("namespace Jaltevio.Tests.HelpSample", output);
			// Each parameter is written with its full type name, its name and its position, e.g.
			// @aParam1.
			Assert.Contains("public static void Add(System.Int32 @aParam1, System.Int32 @bParam2)", output);
			Assert.Contains("public static void Sub(", output);
			Assert.Contains("//DOM_REMOVE", output);
		}

		[Fact]
		public void MethodInvokerRunsTheExampleOfAMember()
		{
			MethodInvoker invoker = new MethodInvoker(s_assembly);
			string output = null;
			invoker.EndInvoke += message => output = message;

			// The signature is the comma-separated full type names of the parameters.
			invoker.Invoke("Examples.Tests.HelpSample.Counter", "Add", "System.Int32, System.Int32");

			Assert.Equal("Success: Examples.Tests.HelpSample.Counter.Add(System.Int32, System.Int32)", output);
		}

		[Fact]
		public void PresenceCheckerMarksMembersWithAndWithoutTheirExample()
		{
			Assembly assembly = Assembly.LoadFrom(s_assembly);
			ExamplePresenceChecker checker = new ExamplePresenceChecker();

			// The pattern limits the check to the sample namespace, so only Add and Sub are
			// counted.
			checker.Verify(assembly, assembly, @"^Jaltevio\.Tests\.HelpSample\.", "Jaltevio", "Examples",
				"EN", "Sample", true, null, null, true);

			Status status = checker.CompletedStatus;
			// Add has an example and Sub has none.
			Assert.Equal(1, status.Full);
			Assert.Equal(1, status.None);
			Assert.Equal("Partial", checker.TreeView.Nodes.Find("EN.Jaltevio.Tests.HelpSample.Counter", true)[0].Tag);
		}

		[Fact]
		public void GeneratorWritesTheSkeletonsOfTheMembersWithoutExample()
		{
			Assembly assembly = Assembly.LoadFrom(s_assembly);
			ExamplePresenceChecker checker = new ExamplePresenceChecker();
			checker.Verify(assembly, assembly, @"^Jaltevio\.Tests\.HelpSample\.", "Jaltevio", "Examples",
				"EN", "Sample", true, null, null, true);
			// The trailing separator marks the root as a folder.
			string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "/";

			new ExampleGeneratorInvoker(s_assembly, root).Invoke(checker.TreeView.Nodes[0]);

			string skeleton = File.ReadAllText(Directory.GetFiles(root, "Counter.cs", SearchOption.AllDirectories).Single());
			Assert.Contains("namespace Examples.Tests.HelpSample", skeleton);
			Assert.Contains("public static void Sub(System.Int32 @aParam1, System.Int32 @bParam2)", skeleton);
			// Only members without an example are written, so Sub appears and Add does not.
			Assert.DoesNotContain("Add(", skeleton);
			Directory.Delete(root, true);
		}
	}
}
