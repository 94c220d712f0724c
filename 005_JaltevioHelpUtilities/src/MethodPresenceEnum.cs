namespace Jaltevio.HelpUtilities
{
    /// <summary>
    /// How far a member of the product has its counterpart (example or documentation). The name of
    /// the value is what a tree node's Tag holds.
    /// </summary>
    public enum MethodPresenceEnum
    {
        None,
        Incomplete,
        Partial,
        Full
    }
}
