/*
 * Declares an editor bound to one argument of a FunctionView.Method by index, exposing a Value and
 * a ValueChanged event.
 */
using System;
using System.Windows.Forms;

namespace Jaltevio.System.Functions
{
    public interface IArgumentEditor
    {
        event EventHandler ValueChanged;

        object Value { get; set; }

        void SetMethod(FunctionView.Method method, int argIndex);
    }
}
