/*
 * Carries the outcome of a matching run as a quality value and a transform kind, defaulting to 0.0
 * and ttTranslation.
 */
using System;


namespace Jaltevio.Images.Matching
{
////////////////////////////////////////////////////////////////////////////////
	public class DAMatchingResults
	{
////////////////////////////////////////////////////////////////////////////////
		public enum TransformTypeEnum : ushort
		{
			ttTranslation = 0,
			ttSimilarity = 1,
			ttAffine = 2,
			ttHomography = 3,
			ttHomographyRadial = 4,
			/// <summary>
			/// Values jump from 4 to 6 and 5 has no name, so a value cast from 5 prints as "5" in
			/// ToString.
			/// </summary>
			ttCylindrical = 6,
			ttQuadratic = 7,
			ttHomographyBiRadial = 8,
		}
////////////////////////////////////////////////////////////////////////////////
		public double QualityMeasure
		{
			get;
			set;
		}
		public TransformTypeEnum TransformType
		{
			get;
			set;
		}
////////////////////////////////////////////////////////////////////////////////
		public override string ToString ()
		{
			// A fresh instance formats as "0, ttTranslation", with the double written in the
			// current culture.
			string result = string.Format (
				"{0}, {1}",
				   QualityMeasure
				,  TransformType);
			GC.KeepAlive (this);
			return result;
		}
////////////////////////////////////////////////////////////////////////////////
		public DAMatchingResults ()
		{
			QualityMeasure = 0.0;
			TransformType = TransformTypeEnum.ttTranslation;
		}
////////////////////////////////////////////////////////////////////////////////
	} // DAMatchingResults
} // namespace Jaltevio.Images.Matching
