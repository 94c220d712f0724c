/*
 * Classifier exposes only one shared, empty DefaultValuesClass instance and holds no other state.
 */
namespace Jaltevio.Math.Classification
{
	public class Classifier
	{
		public class DefaultValuesClass
		{
		}

		private static DefaultValuesClass m_defaultValues = new DefaultValuesClass();

		public static DefaultValuesClass DefaultValues => m_defaultValues;

		public Classifier()
		{
		}
	}
}
