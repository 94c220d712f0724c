using System;
using Jaltevio.System.Collections.Generic;

namespace Jaltevio.System.Functions.Rules
{
    public partial class Rule
    {
        /// <summary>
        /// Checks the arguments against the native rule; errors receives what it reports.
        /// </summary>
        public virtual unsafe bool Apply(object[] args, ref Pair<int, string>[] errors)
        {
            bool passed = Module1.RuleApply(GetProxy(), args, ref errors);
            GC.KeepAlive(this);
            return passed;
        }
    }
}
