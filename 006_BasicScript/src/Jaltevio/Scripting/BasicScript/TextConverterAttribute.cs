namespace Jaltevio.Scripting.BasicScript
{
    /// <summary>
    /// Marks a public static method of a functions class that writes a value of its first
    /// parameter's type as script text, for the script recorder.
    /// </summary>
    [global::System.AttributeUsage(global::System.AttributeTargets.Method, AllowMultiple = false)]
    public class TextConverterAttribute : global::System.Attribute
    {
    }
}
