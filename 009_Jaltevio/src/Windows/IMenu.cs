using System.Windows.Forms;
using Jaltevio.Commands;

namespace Jaltevio.Windows
{
    /// <summary>
    /// Реализация использования меню панели инструментов, меню и контекстных меню tollStrip.
    /// </summary>
    public interface IMenu : ICommandCenter
    {
        /// <summary>
        /// Меню.
        /// </summary>
        /// <value>Меню.</value>
        ToolStrip MenuObject { get; }
    }
}
