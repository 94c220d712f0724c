/*
 * Flag values for who may use an activity; aplBoth is the bitwise union of aplUser and
 * aplAdministrator (1 | 2 = 3).
 */
using System;
using System.Windows.Forms;
using Jaltevio;
using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.Windows;

namespace Aphelion4.Activities
{
	[Flags]
	public enum ActivityPrivilegeLevelEnum
	{
		aplUser          = 1,
		aplAdministrator = 2,
		aplBoth          = 3
	} // enum ActivityPrivilegeLevelEnum
} // namespace Aphelion4.Activities
