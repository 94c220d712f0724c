/*
 * Holds five settings for a matching operation as plain settable properties with no validation.
 * The parameterless constructor fills in defaults, and the other constructor copies its arguments.
 */
using System;


namespace Jaltevio.Images.Matching
{
////////////////////////////////////////////////////////////////////////////////
	public class DAMatchingOptions
	{
////////////////////////////////////////////////////////////////////////////////
		public enum ImageTypeEnum : ushort
		{
			itRetinal = 0,
			itPhotographic = 1,
			itNonPhotographic = 2,
			itMultiModal = 3,
		}
		public enum LayoutTypeEnum : ushort
		{
			ltAuto = 0,
			ltPlanar = 1,
			ltCylindrical = 2,
			ltReposition = 3,
			ltSimilarity = 4,
			ltAffine = 5,
			ltHomography = 6,
		}
////////////////////////////////////////////////////////////////////////////////
		public ImageTypeEnum ImagesType
		{
			get;
			set;
		}
		public LayoutTypeEnum LayoutType
		{
			get;
			set;
		}
		public int AggressiveRegistrationPref
		{
			get;
			set;
		}
		public int LayoutPrefForAuto
		{
			get;
			set;
		}
		public bool UseDistortionCorrection
		{
			get;
			set;
		}
////////////////////////////////////////////////////////////////////////////////
		public override string ToString ()
		{
		    // Enums print by member name and bools as True or False, so the default instance gives
		    // "itPhotographic, ltAuto, 1, 50, True". Numbers follow the current culture.
		    string result = string.Format (
				"{0}, {1}, {2}, {3}, {4}",
				  ImagesType
				, LayoutType
				, AggressiveRegistrationPref
				, LayoutPrefForAuto
				, UseDistortionCorrection);
		    // KeepAlive only holds this instance reachable until the string is built; the result
		    // does not depend on it.
		    GC.KeepAlive (this);
		    return result;
		}
////////////////////////////////////////////////////////////////////////////////
		public DAMatchingOptions ()
		{
			ImagesType = ImageTypeEnum.itPhotographic;
			LayoutType = LayoutTypeEnum.ltAuto;
			AggressiveRegistrationPref = 1;
			LayoutPrefForAuto = 50;
			UseDistortionCorrection = true;
		}
		/// <summary>
		/// Stores each argument without checks. An enum cast from an unnamed number is kept as is,
		/// and ToString prints it as a number.
		/// </summary>
		public DAMatchingOptions	(
			  ImageTypeEnum		imagesType
			, LayoutTypeEnum	layoutType
			, int			aggressiveRegistrationPref
			, int			layoutPrefForAuto
			, bool			useDistortionCorrection)
		{
			ImagesType = imagesType;
			LayoutType = layoutType;
			AggressiveRegistrationPref = aggressiveRegistrationPref;
			LayoutPrefForAuto = layoutPrefForAuto;
			UseDistortionCorrection = useDistortionCorrection;
		}
////////////////////////////////////////////////////////////////////////////////
	} // DAMatchingOptions
} // namespace Jaltevio.Images.Matching
