using System.Reflection;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// Turns the mouse and key input of a 3D image view into camera or picking moves.
    /// </summary>
    public interface IInteractor
    {
    }

    /// <summary>
    /// The interactors of a 3D image view.
    /// </summary>
    [DefaultMember("Item")]
    public interface IInteractorCollection : global::System.Collections.Generic.IList<IInteractor>
    {
    }
}
