namespace Jaltevio.HelpUtilities
{
    /// <summary>
    /// The count of the checked members by presence.
    /// </summary>
    public class Status
    {
        public int Full;
        public int Partial;
        public int Incomplete;
        public int None;

        public int Total
        {
            get { return Full + Partial + Incomplete + None; }
        }
    }
}
