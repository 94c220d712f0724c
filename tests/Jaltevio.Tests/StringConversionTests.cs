using Jaltevio.Drawing;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class StringConversionTests
	{
		[Fact]
		public void ArraysAreListedWithTheSeparatorAndSingleElementsStandAlone()
		{
			Assert.Null(StringConversionHelper.ToString(null));
			Assert.Equal("5", StringConversionHelper.ToString(new[] { 5 }));
			Assert.Equal("[1; 2]", StringConversionHelper.ToString(new[] { 1, 2 }));
			Assert.Contains("; ", new PointD(1, 2).ToString());
		}
	}
}
