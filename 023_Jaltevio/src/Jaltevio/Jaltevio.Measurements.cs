/*
 * Defines the numeric selector codes for measurements on object sets, with one enum per
 * measurement group. Each group's "All" member opens its range: statistics at 0, standard shape at
 * 10, Feret at 100, texture at 150, projection at 170, chain at 200 and line at 300.
 */
using System.Runtime.CompilerServices;


namespace Jaltevio
{
	namespace ObjectSets
	{
		namespace Measurements
		{
			public enum ChainMeasurementEnum : ushort
			{
				cmAll = 200,
				cmCurvature = 201,
				cmLength = 202,
				cmAngle = 203
			}

			public enum FeretShapeMeasurementEnum : ushort
			{
				fsmAll = 100,
				fsmFeretDiameters = 101,
				fsmFeretMax = 102,
				fsmFeretMaxTheta = 103,
				fsmFeretMin = 104,
				fsmFeretMinTheta = 105,
				fsmFeretMean = 106,
				fsmFeretMinMaxRatio = 107,
				fsmFeretElongation1 = 108,
				fsmFeretElongation2 = 109,
				fsmFeretPentlandSphericity = 110,
				fsmMBRTheta = 111,
				fsmMBRCenter = 112,
				fsmMBRFillRatio = 113,
				fsmMBRHeight = 114,
				/// <summary>
				/// Declared before fsmMBRWidth, but its explicit value 116 places it after Width
				/// (115) in numeric order.
				/// </summary>
				fsmMBRPolygon = 116,
				fsmMBRWidth = 115,
				fsmMBRArea = 117,
				fsmMBRPerimeter = 118,
				fsmMBRHeightWidthRatio = 119,
				fsmFeretMinPolygon = 120,
				fsmFeretMaxPolygon = 121
			}

			public enum LineMeasurementEnum : ushort
			{
				lmAll = 300,
				lmLength = 301,
				lmMiddlePoint = 302,
				lmTheta2 = 303,
				lmRho = 304,
				lmTheta = 305,
				lmMinAbscissa = 306,
				lmMaxAbscissa = 307
			}

			/// <summary>
			/// Has no ushort base, so the underlying type is int. Implicit numbering gives psmCount
			/// 171, psmMean 172 and psmWidth 173.
			/// </summary>
			public enum ProjectionShapeMeasurementEnum
			{
				psmAll = 170,
				psmCount,
				psmMean,
				psmWidth
			}

			public enum StandardShapeMeasurementEnum : ushort
			{
				ssmAll = 10,
				/// <summary>
				/// Values count up by one from ssmAll, so ssmPixelCount is 11 and ssmCircularity2
				/// is 39.
				/// </summary>
				ssmPixelCount,
				ssmHeight,
				ssmWidth,
				ssmNumberOfBlobs,
				ssmCentroid,
				ssmMajorAxis,
				ssmLogOfHeightToWidth,
				ssmBoundingRectFill,
				ssmPerimeter,
				ssmCroftonPerimeter,
				ssmCompactness,
				ssmBoundingRectangleToPerimeter,
				ssmNumberOfHoles,
				ssmArea,
				ssmElongation,
				ssmCircularity,
				ssmIntercepts,
				ssmEquivalentDiameter,
				ssmEquivalentDiameterP,
				ssmConvexity,
				ssmPerimeterVariation,
				ssmConvexMinAngle,
				ssmSymmetryMeanDifference,
				ssmConvexArea,
				ssmConvexPerimeter,
				ssmHolesArea,
				ssmHolesTotalArea,
				ssmGridMean,
				ssmCircularity2,
				/// <summary>
				/// Restarts numbering at 60, leaving 40–59 unassigned. The following members run
				/// 61–67.
				/// </summary>
				ssmVolume = 60,
				ssmSurfaceArea,
				ssmCroftonSurfaceArea,
				ssmSphericity,
				ssmLeastSquaresPlaneNormalVector,
				ssmLeastSquaresPlaneVector2,
				ssmLeastSquaresPlaneVector3,
				ssmLeastSquaresPlaneError
			}

			public enum StatisticsEnum : ushort
			{
				sAll = 0,
				/// <summary>
				/// sMinimum is 1 and sMaximum is 2, whatever their declared order. Values 7 and 8
				/// are unassigned.
				/// </summary>
				sMaximum = 2,
				sMinimum = 1,
				sMean = 3,
				sStandardDeviation = 4,
				sSkewness = 5,
				sKurtosis = 6,
				sWeightedCentroid = 9,
				sMedian = 10,
				sVolume = 11,
				sLeastSquaresPlaneNormalVector = 12,
				sLeastSquaresPlaneVector2 = 13,
				sLeastSquaresPlaneVector3 = 14,
				sLeastSquaresPlaneError = 15
			}

			public enum TextureMeasurementEnum : ushort
			{
				tmAll = 150,
				tmEnergy = 151,
				/// <summary>
				/// Continues from tmEnergy: tmEntropy is 152 and tmCorrelation is 155.
				/// </summary>
				tmEntropy,
				tmContrast,
				tmIDMoment,
				tmCorrelation
			}

		}

	}

}
