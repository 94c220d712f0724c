/*
 * Nine alignments, each a vertical bit (8, 16, 32) plus a horizontal bit (1, 2, 4), for example 9
 * = 8+1.
 */
using System;

namespace Jaltevio.Drawing
{
	[Serializable]
	internal enum AlignmentExEnum
	{
		aTopLeft      = 9,
		aTopCenterX   = 10,
		aTopRight     = 12,
		aCenterYLeft    = 17,
		aCenterYCenterX = 18,
		aCenterYRight   = 20,
		aBottomLeft   = 33,
		aBottomCenterX= 34,
		aBottomRight  = 36
	}
}
