/*
 * Groups seven optical flow matching settings as unchecked properties. The parameterless
 * constructor supplies defaults, and a second constructor takes every value in ToString order.
 */
using System;


namespace Jaltevio.Images.Matching
{
////////////////////////////////////////////////////////////////////////////////
	public class OpticalFlowMatchingOptions
	{
////////////////////////////////////////////////////////////////////////////////
		public bool ImageMeanCorrection
		{
			get;
			set;
		}
		public bool GridKeypoints
		{
			get;
			set;
		}
		public int NumKeypoints
		{
			get;
			set;
		}
		public int KeypointsStep
		{
			get;
			set;
		}
		public bool Ransac
		{
			get;
			set;
		}
		public bool PartialAffine
		{
			get;
			set;
		}
		public float Scale
		{
			get;
			set;
		}
////////////////////////////////////////////////////////////////////////////////
		public override string ToString ()
		{
		    // Defaults format as "True, True, 1000, 16, True, True, 1", since float 1.0 prints
		    // without decimals and bools print as True or False.
		    string result = string.Format (
				"{0}, {1}, {2}, {3}, {4}, {5}, {6}",
				  ImageMeanCorrection
				, GridKeypoints
				, NumKeypoints
				, KeypointsStep
				, Ransac
				, PartialAffine
				, Scale);
		    GC.KeepAlive (this);
		    return result;
		}
////////////////////////////////////////////////////////////////////////////////
		public OpticalFlowMatchingOptions ()
		{
			ImageMeanCorrection = true;
			GridKeypoints = true;
			// Nothing here ties NumKeypoints to KeypointsStep or GridKeypoints; each is stored
			// independently and any combination is accepted.
			NumKeypoints = 1000;
			KeypointsStep = 16;
			Ransac = true;
			PartialAffine = true;
			Scale = 1.0f;
		}
		public OpticalFlowMatchingOptions	(
			  bool		imageMeanCorrection
			, bool		gridKeypoints
			, int		numKeypoints
			, int		keypointsStep
			, bool		ransac
			, bool		partialAffine
			, float		scale)
		{
			// Assigns each argument straight to its property with no range checks, so zero or
			// negative counts and steps are kept.
			ImageMeanCorrection = imageMeanCorrection;
			GridKeypoints = gridKeypoints;
			NumKeypoints = numKeypoints;
			KeypointsStep = keypointsStep;
			Ransac = ransac;
			PartialAffine = partialAffine;
			Scale = scale;
		}
////////////////////////////////////////////////////////////////////////////////
	} // OpticalFlowMatchingOptions
} // namespace Jaltevio.Images.Matching
