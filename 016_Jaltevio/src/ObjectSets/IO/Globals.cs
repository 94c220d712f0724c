using Jaltevio.System;
using System.Runtime.CompilerServices;

namespace Jaltevio.ObjectSets.IO
{
    public class Globals
    {
    }
}
