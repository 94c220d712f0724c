using System;

namespace Jaltevio.PointClouds.Matching
{
	/// <summary>
	/// The settings of the SHOT352 matching of a model point cloud in a scene: the normals'
	/// sub-sampling and radius, the key points' sub-sampling, the descriptors' radius and the
	/// correspondence and clustering settings. ToString lists them in the constructor's order,
	/// comma separated, as the script recorders write the constructor call from it.
	/// </summary>
	public class SHOT352Options
	{
		private double m_normalsSubSamplingModel;
		private double m_normalsSubSamplingScene;
		private double m_normalsRadius;
		private double m_keyPointsSubSamplingModel;
		private double m_keyPointsSubSamplingScene;
		private double m_descriptorsRadius;
		private double m_correspondanceThreshold;
		private long m_clusteringThreshold;
		private double m_clusterSize;

		public SHOT352Options(double normalsSubSamplingModel, double normalsSubSamplingScene, double normalsRadius, double keyPointsSubSamplingModel,
			double keyPointsSubSamplingScene, double descriptorsRadius, double correspondanceThreshold, long clusteringThreshold, double clusterSize)
		{
			m_normalsSubSamplingModel = normalsSubSamplingModel;
			m_normalsSubSamplingScene = normalsSubSamplingScene;
			m_normalsRadius = normalsRadius;
			m_keyPointsSubSamplingModel = keyPointsSubSamplingModel;
			m_keyPointsSubSamplingScene = keyPointsSubSamplingScene;
			m_descriptorsRadius = descriptorsRadius;
			m_correspondanceThreshold = correspondanceThreshold;
			m_clusteringThreshold = clusteringThreshold;
			m_clusterSize = clusterSize;
		}

		public override string ToString()
		{
			return string.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}", m_normalsSubSamplingModel, m_normalsSubSamplingScene, m_normalsRadius,
				m_keyPointsSubSamplingModel, m_keyPointsSubSamplingScene, m_descriptorsRadius, m_correspondanceThreshold, m_clusteringThreshold, m_clusterSize);
		}
	}

	/// <summary>
	/// The settings of the ICP matching of a model point cloud in a scene: the normals'
	/// sub-sampling and radius, the key points' sub-sampling, the largest correspondence distance,
	/// the iteration count and the fitness epsilon. ToString lists them in the constructor's order.
	/// </summary>
	public class ICPOptions
	{
		private double m_normalsSubSamplingModel;
		private double m_normalsSubSamplingScene;
		private double m_normalsRadius;
		private double m_keyPointsSubSamplingModel;
		private double m_keyPointsSubSamplingScene;
		private double m_maxCorrespondanceDistance;
		private int m_maximumIterations;
		private double m_euclideanFitnessEpsilon;

		public ICPOptions(double normalsSubSamplingModel, double normalsSubSamplingScene, double normalsRadius, double keyPointsSubSamplingModel,
			double keyPointsSubSamplingScene, double maxCorrespondanceDistance, int maximumIterations, double euclideanFitnessEpsilon)
		{
			m_normalsSubSamplingModel = normalsSubSamplingModel;
			m_normalsSubSamplingScene = normalsSubSamplingScene;
			m_normalsRadius = normalsRadius;
			m_keyPointsSubSamplingModel = keyPointsSubSamplingModel;
			m_keyPointsSubSamplingScene = keyPointsSubSamplingScene;
			m_maxCorrespondanceDistance = maxCorrespondanceDistance;
			m_maximumIterations = maximumIterations;
			m_euclideanFitnessEpsilon = euclideanFitnessEpsilon;
		}

		public override string ToString()
		{
			return string.Format("{0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}", m_normalsSubSamplingModel, m_normalsSubSamplingScene, m_normalsRadius,
				m_keyPointsSubSamplingModel, m_keyPointsSubSamplingScene, m_maxCorrespondanceDistance, m_maximumIterations, m_euclideanFitnessEpsilon);
		}
	}
}
