/*
 * Extends the base library contract (Initialize, Terminate) with the Types of a debugger view and
 * an immediate view.
 */
using System;
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.Scripting
{
    public interface ILibrary : Jaltevio.System.ILibrary
    {
        Type DebuggerViewType { get; }

        Type ImmediateViewType { get; }
    }
}
