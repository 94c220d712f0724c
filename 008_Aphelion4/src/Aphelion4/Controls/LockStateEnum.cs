// Written for the multi-field capture job (Activities/MultiFieldCapture.cs), which reads the Zeiss
// SEM's state flags against these values: the first commit does not hold it.
namespace Aphelion4.Controls
    {
    /// <summary>
    /// State of a SEM's interlock flag, as its control reports it.
    /// </summary>
    public enum LockStateEnum
        {
        /// <summary>The flag is not set.</summary>
        lsUnlocked,

        /// <summary>The flag is set.</summary>
        lsLocked
        }
    }
