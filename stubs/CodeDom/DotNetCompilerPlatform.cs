// Replacement for the CSharpCodeProvider of the Microsoft.CodeDom.Providers.DotNetCompilerPlatform package, whose provider calls kernel32 (IsDebuggerPresent) and runs roslyn\csc.exe, which Mono does not serve: the C# debugger view compiles its scripts through the CodeDom C# provider that Mono serves.
namespace Microsoft.CodeDom.Providers.DotNetCompilerPlatform
{
	/// <summary>
	/// The C# CodeDom provider: compiles C# sources to assemblies with the compiler Mono runs.
	/// </summary>
	public class CSharpCodeProvider : Microsoft.CSharp.CSharpCodeProvider
	{
	}
}
