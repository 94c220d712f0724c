/*
 * Keeps reconstruction settings in which ScaleWeights is derived from ScaleCount and
 * ScaleWeightingType; setting either property rebuilds the array through UpdateScaleWeights.
 * Constructors write m_scaleCount straight to the field and then set ScaleWeightingType, so the
 * weights are built once with the final count.
 */
using System;

using Jaltevio.Images.Reconstruction;


namespace Jaltevio.Images.Reconstruction
{
////////////////////////////////////////////////////////////////////////////////
	public class MultiFocusFromResiduesOptions
	{
		private int m_scaleCount;
		private ScaleWeightingTypeEnum m_scaleWeightingType;
////////////////////////////////////////////////////////////////////////////////
		public int ScaleCount
		{
			get
			{
				return m_scaleCount;
			}
			set
			{
				// The field changes before the rebuild. A negative count makes new double [] throw
				// OverflowException, leaving the new count stored with the old weights.
				m_scaleCount = value;

				UpdateScaleWeights();
			}
		}
		public ProjectionTypeEnum WhiteProjectionType
		{
			get;
			set;
		}
		public ProjectionTypeEnum BlackProjectionType
		{
			get;
			set;
		}
		public ScaleWeightingTypeEnum ScaleWeightingType
		{
			get
			{
				return m_scaleWeightingType;
			}
			set
			{
				m_scaleWeightingType = value;

				UpdateScaleWeights ();
			}
		}
		/// <summary>
		/// Assigning directly replaces the array with no length check. A later ScaleCount or
		/// ScaleWeightingType change overwrites it again for the two handled weighting types.
		/// </summary>
		public double [] ScaleWeights
		{
			get;
			set;
		}
////////////////////////////////////////////////////////////////////////////////
		public override string ToString ()
		{
		    string result = string.Format (
				"{0}, {1}, {2}, {3}",
				  ScaleCount
				, WhiteProjectionType
				, BlackProjectionType
				, ScaleWeightingType);
		    GC.KeepAlive (this);
		    return result;
		}
////////////////////////////////////////////////////////////////////////////////
		public MultiFocusFromResiduesOptions	(
			  int			scaleCount
			, ProjectionTypeEnum	whiteProjectionType
			, ProjectionTypeEnum	blackProjectionType
			, ScaleWeightingTypeEnum	scaleWeightingType
			, double []		scaleWeights)
		{
			m_scaleCount = scaleCount;
			WhiteProjectionType = whiteProjectionType;
			BlackProjectionType = blackProjectionType;
			// Order matters here: this setter builds weights from m_scaleCount, and the next line
			// replaces them with the caller's array. Swapping the two lines would discard the
			// caller's weights for swtNoScaleWeighting or swtLinearScaleWeighting.
			ScaleWeightingType = scaleWeightingType;
			ScaleWeights = scaleWeights;
		}
////////////////////////////////////////////////////////////////////////////////
	public MultiFocusFromResiduesOptions	(
	  int			scaleCount
	, ProjectionTypeEnum	whiteProjectionType
	, ProjectionTypeEnum	blackProjectionType
	, ScaleWeightingTypeEnum	scaleWeightingType)
	{
		m_scaleCount = scaleCount;
		WhiteProjectionType = whiteProjectionType;
		BlackProjectionType = blackProjectionType;
		ScaleWeightingType = scaleWeightingType;
		// Overwrites what the ScaleWeightingType setter built, so the result is scaleCount ones
		// for any type. With 3 scales and linear weighting, the array ends as [1, 1, 1].
		ScaleWeights = new double [scaleCount];
		for (int i= 0; i < scaleCount; i++)
			ScaleWeights [i] = 1;
	}
	public MultiFocusFromResiduesOptions ()
	{
		m_scaleCount = 10;
		WhiteProjectionType = ProjectionTypeEnum.ptProjectionWithResidu;
		BlackProjectionType = ProjectionTypeEnum.ptProjectionWithResidu;
		// Setting the type runs UpdateScaleWeights with the count of 10 already in place, giving
		// ten weights of 1.0.
		ScaleWeightingType = ScaleWeightingTypeEnum.swtNoScaleWeighting;
	}
		private void
		UpdateScaleWeights ()
		{
			switch ((ScaleWeightingTypeEnum)m_scaleWeightingType)
			{
			case ScaleWeightingTypeEnum.swtNoScaleWeighting:
				{
					ScaleWeights = new double [m_scaleCount];
					for (int i = 0; i < m_scaleCount; ++i)
						ScaleWeights [i] = 1.0;
				}
				break;
			case ScaleWeightingTypeEnum.swtLinearScaleWeighting:
				{
					ScaleWeights = new double [m_scaleCount];
					for (int i = 0; i < m_scaleCount; ++i)
						ScaleWeights [i] = (double)(i + 1);
				}
				break;
			// Other weighting types leave ScaleWeights as it was, which may be null or sized for
			// an earlier count.
			default:
				break;
			}
		}
////////////////////////////////////////////////////////////////////////////////
	} // MultiFocusFromResiduesOptions
} // namespace Jaltevio.Images.Reconstruction
