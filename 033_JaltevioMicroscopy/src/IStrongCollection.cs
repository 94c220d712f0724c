namespace Jaltevio.System.Collections.Generic
{
    /// <summary>
    /// A typed list of items, the contract that StrongCollection fulfils for the microscopy
    /// collections (regions, samples, fields).
    /// </summary>
    public interface IStrongCollection<T> : global::System.Collections.Generic.IList<T>
    {}
}
