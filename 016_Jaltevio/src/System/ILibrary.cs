/*
 * Library lifecycle with parameterless Initialize and Terminate; Scripting.ILibrary extends it.
 */
namespace Jaltevio.System
{
    public interface ILibrary
    {
        void Initialize();

        void Terminate();
    }
}
