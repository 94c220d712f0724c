/*
 * Basic window contract with a replaceable data collection and an integer size.
 */
using System.Drawing;
using Jaltevio.System.Collections;

namespace Jaltevio.Windows
{
    public interface IWindow
    {
        ICollection Data { get; set; }
        Size Size { get; }
    }
}
