using System;
using System.IO;
using Jaltevio.Images.ThreeD;
using Jaltevio.ObjectSets;
using Jaltevio.System;
using Xunit;

namespace Jaltevio.Tests
{
	public class ThreeDTests
	{
		private class Interactor : IInteractor
		{
		}

		[Fact]
		public void AnInteractorListsEnumeratorFailsOnceTheListChangesAndANewOneSeesTheChange()
		{
			using (var view = new Jaltevio.Images.ThreeD.ImageView())
			{
				IInteractorCollection interactors = view.Interactors;
				var first = new Interactor();
				interactors.Add(first);

				var enumerator = interactors.GetEnumerator();
				Assert.True(enumerator.MoveNext());
				Assert.Same(first, enumerator.Current);
				interactors.Insert(0, new Interactor());
				Assert.Throws<InvalidOperationException>(() => enumerator.MoveNext());

				var again = interactors.GetEnumerator();
				Assert.True(again.MoveNext());
				Assert.True(again.MoveNext());
				Assert.Same(first, again.Current);
				Assert.False(again.MoveNext());
			}
		}
	}

	public class ObjectSetFunctionsTests
	{
		[Fact]
		public void AnObjectSetIsExportedAsOneRowAnObjectUnderItsSortedAttributeNames()
		{
			ObjectSet objectSet = new ObjectSet();
			objectSet.Attributes.Add(typeof(float), "Perimeter");
			objectSet.Attributes.Add(typeof(float), "Area");
			Key first = objectSet.Objects.Add();
			Key second = objectSet.Objects.Add();
			objectSet[new LIString("Area"), first] = 2.5f;
			objectSet[new LIString("Perimeter"), first] = 6f;
			objectSet[new LIString("Area"), second] = 4f;
			string path = Path.GetTempFileName();
			try
			{
				Jaltevio.ObjectSets.IO.Functions.Export(objectSet, path, true, ";");

				// A value the object lacks keeps its column as a blank.
				Assert.Equal(new[] { "Key;Area;Perimeter", first + ";2.5;6", second + ";4; " }, File.ReadAllLines(path));

				Jaltevio.ObjectSets.IO.Functions.Export(objectSet, path, false, "\t");
				Assert.Equal(new[] { first + "\t2.5\t6", second + "\t4\t " }, File.ReadAllLines(path));
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
