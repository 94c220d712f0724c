// The setter that IMOCA adds to the used classes count, as MulticlassClassifierBase has it.
namespace Jaltevio.Math.Classification
{
	public abstract partial class MocaClassifier
	{
		private int m_usedClassesCount;
		/// <summary>
		/// Hides the base getter; writes here are also read back through the base UsedClassesCount.
		/// </summary>
		public new virtual int UsedClassesCount { set { m_usedClassesCount = value; base.UsedClassesCount = value; } }
	}
}
