/*
 * Declares a script engine with one parameterless Run method.
 */
using System.Windows.Forms;

namespace Jaltevio.Scripting
{
    public interface IScriptEngine
    {
        void Run();
    }
}
