/*
 * Four rule kinds, numbered by declaration order from 0 to 3.
 */
using System;

namespace Jaltevio.System.Functions
{
    public enum RuleTypeEnum : global::System.UInt16
    {
        rtPreApplicability,
        rtPreExecution,
        rtPostApplicability,
        rtPostExecution
    }
}
