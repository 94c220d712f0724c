using System.Windows.Forms;
using Jaltevio.Commands;

namespace Jaltevio.Windows
{
    /// <summary>
    /// Представляет всплывающее меню прикладных программ.
    /// </summary>
    public interface IContextMenu : IMenu, ICommandCenter
    {
        /// <summary>
        /// Отображает контекстное меню в указанном расположении.
        /// </summary>
        /// <param name="location">Расположение, по отношению к левому верхнеу углу элемента управления, по которому отображается контекстное меню .</param>
        void Show(global::System.Drawing.Point location);
    }
}
