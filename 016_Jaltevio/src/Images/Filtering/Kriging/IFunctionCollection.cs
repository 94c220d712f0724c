using System.Reflection;

namespace Jaltevio.Images.Filtering.Kriging
{
    /// <summary>
    /// The functions of a kriging model.
    /// </summary>
    [DefaultMember("Item")]
    public interface IFunctionCollection : global::System.Collections.Generic.IList<IFunction>, Jaltevio.System.Serialization.Xml.ISerializable
    {
    }
}
