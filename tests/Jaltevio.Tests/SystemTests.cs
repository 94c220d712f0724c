using System;
using System.Runtime.InteropServices;
using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.System.Collections;
using Jaltevio.System.Localization;
using Xunit;

namespace Jaltevio.Tests
{
	public class SystemTests
	{
		[Fact]
		public void LocalizedStringsComeFromTheTranslationHandlersOrStayAsTheyAre()
		{
			Library.Initialize();
			TranslationRequestedEventHandler handler = (sender, e) =>
			{
				if (e.Text == "Tests.Hello")
				{
					e.Translation = "Bonjour";
					e.Translated = true;
				}
			};
			Library.Translator.TranslationRequested += handler;
			try
			{
				Assert.Equal("Bonjour", Library.LocalizedString("Tests.Hello"));
				Assert.Equal("Tests.Missing", Library.LocalizedString("Tests.Missing"));
				Assert.Contains("Tests.Missing", Library.Translator.MissingTranslations);
				Assert.Null(Library.LocalizedString("Tests.Missing", TranslationOptionsEnum.toNoDefault));
			}
			finally
			{
				Library.Translator.TranslationRequested -= handler;
			}
		}

		[Fact]
		public void TheExceptionHandlerReportsTheInnermostExceptionOrTheEnginesLastError()
		{
			var inner = new Jaltevio.System.Exception("Tests.Inner failure");
			var outer = new InvalidOperationException("outer", inner);
			Assert.Equal("Tests.Inner failure", Library.ExceptionHandler.GetExceptionMessage(outer));
			Assert.Contains(nameof(TheExceptionHandlerReportsTheInnermostExceptionOrTheEnginesLastError), inner.FunctionName);

			Library.Initialize();
			Library.ErrorManager.LastException = inner;
			Assert.Same(inner, Library.ExceptionHandler.GetException(new SEHException()));
		}

		[Fact]
		public void ACommandCollectionHoldsACommandOnceAndItsInputEventRunsOnlyAnEnabledCommand()
		{
			var commands = new CommandCollection();
			var command = new Command(new LIString("Command.Tests.Run"), new Jaltevio.Windows.InputEvent("Menu.Tests.Run"));
			int runs = 0;
			ExecutionEventHandler onExecuting = (sender, e) => runs++;
			command.Executing += onExecuting;

			commands.Add(command);
			commands.Add(command);
			Assert.Equal(1, commands.Count);

			var map = new InputEventsMap();
			map.Add(commands);
			map.Execute(new Jaltevio.Windows.InputEvent("Menu.Tests.Run"));
			Assert.Equal(0, runs);
			command.Enabled = true;
			map.Execute(new Jaltevio.Windows.InputEvent("Menu.Tests.Run"));
			Assert.Equal(1, runs);
			GC.KeepAlive(onExecuting);
		}

		[Fact]
		public void AHandlerOfItemAddingCanDenyTheInsertion()
		{
			var commands = new CommandCollection();
			CollectionEventHandler deny = (sender, e) =>
			{
				e.AllowChange = false;
				e.DenialDescription = "read-only";
			};
			commands.ItemAdding += deny;
			var exception = Assert.ThrowsAny<global::System.Exception>(() => commands.Add(new Command(new LIString("Command.Tests.Denied"))));
			Assert.Contains("read-only", exception.Message);
			Assert.Equal(0, commands.Count);
			GC.KeepAlive(deny);
		}

		[Fact]
		public void AStringCollectionKeepsItsItemsWhenOneIsSetToAnotherItHoldsAndReadsBackAnEmptyString()
		{
			var names = new Jaltevio.System.Collections.Generic.StrongCollection<string>(false, new string[] { "a", "", "b" });
			names[0] = "b";
			Assert.Equal(new string[] { "a", "", "b" }, names);

			var text = new global::System.IO.StringWriter();
			using (var w = new global::System.Xml.XmlTextWriter(text))
				names.WriteXml(w);
			var read = new Jaltevio.System.Collections.Generic.StrongCollection<string>();
			read.ReadXml(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(text.ToString())));
			Assert.Equal(new string[] { "a", "", "b" }, read);
		}

		[Fact]
		public void AnEnumeratorOfACompositeControlVisitsOnlyTheChannelsItHadWhenMade()
		{
			var control = new CompositeDeviceControl();
			var red = new ExtendedProperty(new LIString("Red"), 1);
			var green = new ExtendedProperty(new LIString("Green"), 2);
			control.PropertyBag.Add(red);
			var enumerator = control.GetEnumerator();
			control.PropertyBag.Add(green);
			Assert.True(enumerator.MoveNext());
			Assert.Same(red, enumerator.Current);
			Assert.False(enumerator.MoveNext());
			Assert.Equal(new IExtendedProperty[] { red, green }, control);
		}

		class CheckedRule : Jaltevio.System.Functions.Rules.IRule
		{
			public bool Passes;
			public string Error;
			public bool Apply(object[] args, ref Jaltevio.System.Collections.Generic.Pair<int, string>[] errors)
			{
				var error = new Jaltevio.System.Collections.Generic.Pair<int, string>();
				error.First = args.Length;
				error.Second = Error;
				errors = Passes ? new Jaltevio.System.Collections.Generic.Pair<int, string>[0] : new[] { error };
				return Passes;
			}
		}

		[Fact]
		public unsafe void ARuleCollectionStopsAtTheFirstFailingRuleUnlessAllAreChecked()
		{
			var rules = new Jaltevio.System.Functions.Rules.RuleCollection((Jaltevio.Interop.Template.NativeRuleCollectionObject*)null);
			rules.Add(new CheckedRule { Passes = true });
			rules.Add(new CheckedRule { Error = "too small" });
			rules.Add(new CheckedRule { Error = "too large" });
			Jaltevio.System.Collections.Generic.Pair<int, string>[] errors = null;
			Assert.False(rules.Apply(new object[] { 1 }, ref errors));
			Assert.Equal(new[] { "too small" }, Array.ConvertAll(errors, e => e.Second));
			Assert.False(rules.Apply(new object[] { 1 }, ref errors, true));
			Assert.Equal(new[] { "too small", "too large" }, Array.ConvertAll(errors, e => e.Second));
		}

		[Fact]
		public void TagsAreFoundAndRemovedByTheirTypeItsBaseClassesAndInterfaces()
		{
			var tags = new Tags();
			var text = "a tag";
			var list = new global::System.Collections.ArrayList();
			tags.Add(text);
			tags.Add(list);
			Assert.Same(list, tags.Find<global::System.Collections.IList>());
			Assert.Same(text, tags.Find<string>());
			Assert.Equal(2, tags.Find(typeof(object)).Count);
			Assert.Null(tags.Find<global::System.Exception>());
			Assert.True(tags.Remove(typeof(global::System.Collections.ICollection)));
			Assert.False(tags.Remove(typeof(global::System.Collections.ICollection)));
			Assert.Equal(1, tags.Count);
		}
	

		[Fact]
		public void AMatrixWrittenByTheBinaryWriterIsReadBackIntoTheMatrixGiven()
		{
			var matrix = new Jaltevio.Math.MatrixD(2, 1, new double[] { 1.5, -2 });
			using (var writer = new Jaltevio.System.Serialization.Binary.Writer(true))
			{
				writer.Write("matrix");
				writer.Write(matrix);
				using (var reader = new Jaltevio.System.Serialization.Binary.Reader(writer.Data))
				{
					object name = null;
					object read = new Jaltevio.Math.MatrixD(1, 1, new double[] { 0 });
					reader.Read(ref name);
					reader.Read(ref read);
					Assert.Equal("matrix", name);
					Assert.Equal(-2.0, ((Jaltevio.Math.MatrixD)read)[1, 0]);
				}
			}
		}

		[Fact]
		public void ASavedBinaryFileKeepsItsFormatAndAValueTheWriterCannotWriteIsSkippedOnlyWhenAsked()
		{
			string path = global::System.IO.Path.GetTempFileName();
			try
			{
				using (var writer = new Jaltevio.System.Serialization.Binary.Writer(true))
				{
					Assert.ThrowsAny<global::System.Exception>(() => writer.Write(new object()));
					Assert.False(writer.Write(new object(), true));
					writer.Write(new[] { 3, 4 });
					writer.Save(path);
				}
				using (var reader = new Jaltevio.System.Serialization.Binary.Reader(path))
				{
					object values = null;
					reader.Read(ref values);
					Assert.True(reader.IsInt64Bits);
					Assert.True(reader.Version >= 4200);
					Assert.Equal(new[] { 3, 4 }, values);
				}
			}
			finally
			{
				global::System.IO.File.Delete(path);
			}
		}

		[Fact]
		public void AnEnumerableComboBoxWithNothingSelectedTakesAnItemAddedToItsSource()
		{
			var names = new Jaltevio.System.Collections.Generic.StrongCollection<string>();
			using (var combo = new EnumerableComboBox { AutoPopulate = true, Enumerable = names })
			{
				names.Add("a");
				Assert.Equal("a", combo.SelectedValue);
			}
		}

		[Fact]
		public void ARangeTrackbarWithNumericTextShowsTheEndsOfTheRangeItIsGiven()
		{
			using (var bar = new RangeTrackbarExWithNumericText())
			{
				bar.Value.Maximum = 200;
				bar.Value = new Jaltevio.Math.RangeD(20, 150);
				Assert.Equal(20m, ((global::System.Windows.Forms.NumericUpDown)bar.Controls.Find("m_numericMin", true)[0]).Value);
				Assert.Equal(150m, ((global::System.Windows.Forms.NumericUpDown)bar.Controls.Find("m_numericMax", true)[0]).Value);
			}
		}

		[Fact]
		public void AnEnumArrayEditorChecksTheMembersOfTheValueItIsGivenAndKeepsThemWhenAnotherIsChecked()
		{
			using (var editor = new EnumArrayArgumentEditor(typeof(DayOfWeek)))
			{
				editor.Value = new[] { DayOfWeek.Monday, DayOfWeek.Friday };
				((Jaltevio.Windows.SmartComboBox)editor.Controls[0]).SetItemChecked((int)DayOfWeek.Sunday, true);
				Assert.Equal(new[] { DayOfWeek.Sunday, DayOfWeek.Monday, DayOfWeek.Friday }, (DayOfWeek[])editor.Value);
			}
		}

		class KeyedRangeTrackbar : RangeTrackbar
		{
			public void Press(int handle, global::System.Windows.Forms.Keys key)
			{
				m_currentCursor = handle;
				OnKeyDown(new global::System.Windows.Forms.KeyEventArgs(key));
			}
		}

		[Fact]
		public void ARangeTrackbarKeepsItsFirstRangeWithinItsBoundsUnderKeysAndEdits()
		{
			using (var bar = new KeyedRangeTrackbar())
			{
				bar.Press(1, global::System.Windows.Forms.Keys.Left);
				Assert.Equal(0.0, bar.Value.Minimum);

				bar.Value.Maximum = 5;
				Assert.Equal(1.0, bar.Value.Maximum);
			}
		}

		[Fact]
		public void ARangeTrackbarKeepsCrossedHandlesWithinItsBoundsWhenTheBoundsMove()
		{
			using (var bar = new RangeTrackbar { Maximum = 10 })
			{
				bar.Value.Minimum = 8;
				bar.Value.Maximum = 3;
				bar.Minimum = 5;
				Assert.Equal(5.0, bar.Value.Maximum);
				bar.Maximum = 6;
				Assert.Equal(6.0, bar.Value.Minimum);
			}
		}

		class IdleTask : AtomicTask
		{
			public override void Run() { }
			public override void Abort() { }
		}

		[Fact]
		public void ASplittedTaskAddsATaskFromAnotherThreadOnlyOnceCancelOrTheTickLetsGoOfItsList()
		{
			SplittedTask tasks = new SplittedTask(false);
			global::System.Threading.Thread adder = new global::System.Threading.Thread(() => tasks.Add(new IdleTask()));
			// What Cancel, Count and the timer tick hold while they use the list.
			lock (tasks)
			{
				adder.Start();
				Assert.False(adder.Join(500));
			}
			adder.Join();
			Assert.Equal(1, tasks.Count);
		}

		// Adds an item that nothing else holds, so that a collection frees it.
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static WeakReference AddUnheld(Jaltevio.System.Collections.Generic.WeakCollectionImpl<object> collection)
		{
			object item = new object();
			collection.Add(item);
			return new WeakReference(item);
		}

		[Fact]
		public void AWeakCollectionsOpenEnumeratorGoesOnOverItsItemsWhenASecondOneStartsAfterOneIsFreed()
		{
			var collection = new Jaltevio.System.Collections.Generic.WeakCollectionImpl<object>();
			object first = new object(), last = new object();
			collection.Add(first);
			WeakReference freed = AddUnheld(collection);
			collection.Add(last);
			var items = new global::System.Collections.Generic.List<object>();
			using (var open = collection.GetEnumerator())
			{
				GC.Collect();
				GC.WaitForPendingFinalizers();
				GC.Collect();
				Assert.False(freed.IsAlive);
				using (var second = collection.GetEnumerator())
				{
					while (open.MoveNext())
						items.Add(open.Current);
				}
			}
			Assert.Equal(new[] { first, last }, items);
			GC.KeepAlive(first);
			GC.KeepAlive(last);
		}
	}
}
