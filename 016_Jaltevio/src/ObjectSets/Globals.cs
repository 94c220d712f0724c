/*
 * Two static flags for object sets; each getter and setter forwards to its own Module1 call, so
 * this class keeps no state of its own.
 */
using System.Runtime.CompilerServices;

namespace Jaltevio.ObjectSets
{
    public class Globals
    {
        public static bool CaseSensitiveAttributes
        {
            get
            {
                return Module1.bplt();
            }
            set
            {
                Module1.bpls(value);
            }
        }

        public static bool PrefixMeasurementAttributes
        {
            get
            {
                return Module1.bplr();
            }
            set
            {
                Module1.bplq(value);
            }
        }
    }
}
