using System.Windows.Forms;

namespace Jaltevio.IO.Preview
{
    /// <summary>
    /// глобальные переменные, необходимые модулю
    /// </summary>
    public partial class Globals
    {
    }
}
