using System;

namespace Aphelion4.Activities
{
	/// <summary>
	/// Defines which kind of user may access an activity.
	/// </summary>
	[Flags]
	public enum ActivityPrivilegeLevelEnum : int
	{
		aplUser = 1,
		aplAdministrator = 2,
		aplBoth = 3
	}
}
