using System;

namespace Jaltevio.System
{
    /// <summary>
    ///  Представляет метод, (void nameHandler(object) ).
    /// </summary>
    /// <param name="parameter">Параметр типа Object.</param>
    public delegate void PendingActionHandler(object parameter);
}
