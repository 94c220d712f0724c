using System;
using Jaltevio.Images;
using Xunit;

namespace Jaltevio.Tests
{
	public class ScriptFunctionsTests
	{
		[Fact]
		public void ImageClassAndTypeNamesAreMatchedExactlyAndOthersRefused()
		{
			Image image = new Image();
			Jaltevio.Images.Utility.Functions.SetClass(image, "Binary");

			Assert.Throws<Exception>(() => Jaltevio.Images.Utility.Functions.SetClass(image, "binary"));
			Assert.Throws<Exception>(() => Jaltevio.Images.Utility.Functions.SetType(image, "Float16"));
		}
	}
}
