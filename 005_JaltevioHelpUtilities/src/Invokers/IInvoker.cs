namespace Jaltevio.HelpUtilities.Invokers
{
    /// <summary>
    /// Вызов интерфейса Invoke требует указания имени класса, имени метода выполения, сигнатуры выполняемого метода.
    /// </summary>
    public interface IInvoker
    {
        /// <summary>
        /// Выполнение метода путём обращения к инвокеру.
        /// </summary>
        /// <param name="className">Имя класса.</param>
        /// <param name="methodName">Имя метода.</param>
        /// <param name="signature">Сигнатура метода.</param>
        void Invoke(string className, string methodName, string signature);

        /// <summary>
        /// The node is typed as object, so the compiler accepts any argument here.
        /// </summary>
        void Invoke(object treeNode);
        
        /// <summary>
        /// FireInvokeEvent is public on the interface, so any holder of an IInvoker can raise
        /// EndInvoke with its own message.
        /// </summary>
        event Events.InvokeEventHandler EndInvoke;
        void FireInvokeEvent(string message);
    }
}
