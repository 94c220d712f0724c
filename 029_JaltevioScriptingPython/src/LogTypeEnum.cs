namespace Jaltevio.Scripting.Python
{
    /// <summary>
    /// What a line of the immediate console's log is: an echoed command, the script's output or
    /// an error. Each has its colour in the log.
    /// </summary>
    public enum LogTypeEnum
    {
        Default,
        Output,
        Error
    }
}
