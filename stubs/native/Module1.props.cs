// Stand-in of the native engine: the rule check of the engine's function rules. The stand-in engine
// holds no rule, so a rule finds nothing wrong with its arguments and reports no error.
using System;

internal static unsafe partial class Module1
{
    internal static bool RuleApply(void* proxy, object[] args, ref global::Jaltevio.System.Collections.Generic.Pair<int, string>[] errors)
    {
        errors = new global::Jaltevio.System.Collections.Generic.Pair<int, string>[0];
        return true;
    }
}
