namespace Jaltevio.Scripting.CSharp
{
    /// <summary>
    /// Metadata describing a class with AphelionDev-specific functions.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Class, AllowMultiple = false)]
    public class FunctionsClassAttribute : global::System.Attribute
    {
    }
}
