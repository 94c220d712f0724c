/*
 * Holds two matched point arrays, an inlier array and an Error integer. With no constructor, the
 * arrays start null and Error starts at 0 until a caller fills them.
 */
using System.Drawing;

using Jaltevio.Images.Matching;


namespace Jaltevio.Images.Matching
{
////////////////////////////////////////////////////////////////////////////////
	public class OpticalFlowMatchingResults
	{
////////////////////////////////////////////////////////////////////////////////
		public Point [] MatchedKeyPoints1;
		public Point [] MatchedKeyPoints2;
		public Point [] Inliers;
////////////////////////////////////////////////////////////////////////////////
		public int Error
		{
			get;
			set;
		}
////////////////////////////////////////////////////////////////////////////////
	} // OpticalFlowMatchingResults
} // namespace Jaltevio.Images.Matching
