using Jaltevio.Interop;
using Jaltevio.System.Serialization.Xml;

namespace Jaltevio.System.Threading
{
    // This is just a wrapper class so that threading name space functions that are not strictly a part of the class can be referenced without using the full namespace.
    public class Globals
    {
        #region ConversionThreadPoolThreadCount

        public static int ConversionThreadPoolThreadCount
        {
            get 
            { 
                // Reads and writes the native conversion pool size. No range check is made here;
                // the native side handles any value that is passed.
                return (int)Module1.bvhj (); 
            }
            set 
            { 
                Module1.bvhi (value); 
            }
        }

        #endregion ConversionThreadPoolThreadCount

        #region ProcessingThreadPoolThreadCount

        public static int ProcessingThreadPoolThreadCount
        {
            get 
            { 
                // Same native pass-through for the processing pool.
                return (int)Module1.bvhh (); 
            }
            set 
            { 
                Module1.bvhg (value); 
            }
        }

        #endregion ProcessingThreadPoolThreadCount
    }
}
