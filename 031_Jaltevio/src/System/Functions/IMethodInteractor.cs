/*
 * Declares an interactor that makes a copy of itself for a cloned FunctionView.Method.
 */
using System.Windows.Forms;

namespace Jaltevio.System.Functions
{
    public interface IMethodInteractor
    {
        IMethodInteractor Clone(FunctionView.Method clonedMethod);
    }
}
