/*
 * Base for marshaling context nodes, with a static flag that starts true.
 */
using System.Runtime.ExceptionServices;
using Jaltevio.Interop;

namespace msclr.interop;

internal class context_node_base
{
    public static bool _Needs_Context = true;
}
