namespace Jaltevio.Commands
{
    /// <summary>
    /// Коллекция commandContainer-ов.
    /// </summary>
    public class CommandContainerCollection : Jaltevio.System.Collections.Generic.StrongCollection<ICommandContainer>
    {
    }
}
