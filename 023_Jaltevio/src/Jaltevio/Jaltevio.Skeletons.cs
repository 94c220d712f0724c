/*
 * Defines two skeleton tip aspect codes: taEdge is 0 and taInside is 1.
 */
using System.Runtime.CompilerServices;


namespace Jaltevio
{
	namespace ObjectSets
	{
		namespace Skeletons
		{
			public enum TipAspectEnum : ushort
			{
				taEdge = 0,
				taInside
			}

		}

	}

}
