using System.Linq;
using System.Windows.Forms;
using Jaltevio.Commands;
using Jaltevio.System;
using Jaltevio.Windows;
using Xunit;

namespace Jaltevio.Tests
{
	public class ToolbarTests
	{
		static ToolbarTemplate Template()
		{
			var bitmap = new global::System.Drawing.Bitmap(16, 16);
			return new ToolbarTemplate(new LIString("Toolbar.Test"),
				new CommandCenter.Template.Item("New", bitmap),
				new CommandCenter.Template.Item("Separator1", "-"),
				new CommandCenter.Template.Item("Delete", bitmap),
				new CommandCenter.Template.Item("Hidden", "Hidden"));
		}

		[Fact]
		public void ToolbarShowsItsTemplateAndRunsTheCommandOfAClickedButton()
		{
			int created = 0;
			var create = new Command(new LIString("Command.Test.New"), new InputEvent("Toolbar.Test.New"));
			create.Enabled = true;
			create.Executing += (s, e) => created++;
			var commands = new CommandCollection();
			commands.Add(create);

			using (var toolbar = new Toolbar(new LIString("Toolbar.Test")))
			{
				toolbar.Add(Template());
				toolbar.Add(commands);

				// A button for each item with a bitmap, a separator for "-"; an item with neither is
				// not shown.
				var items = toolbar.Items.Cast<ToolStripItem>().ToArray();
				Assert.Equal(3, items.Length);
				Assert.IsType<ToolStripButton>(items[0]);
				Assert.IsType<ToolStripSeparator>(items[1]);
				Assert.IsType<ToolStripButton>(items[2]);

				// Only the item a command answers is enabled.
				Assert.True(items[0].Enabled);
				Assert.False(items[2].Enabled);

				items[0].PerformClick();
				Assert.Equal(1, created);
			}
		}

		[Fact]
		public void UILibraryGivesAnUntranslatedTextBackOrNothingWhenAskedForNoDefault()
		{
			// Toolbars start the UI library; a text that neither it nor the translator holds comes
			// back unchanged, and as null under toNoDefault, so a help topic without a keyword is left
			// alone.
			using (new Toolbar()) { }
			Assert.Equal("Toolbar.Test.Unknown", Jaltevio.UI.One.Library.LocalizedString("Toolbar.Test.Unknown"));
			Assert.Null(Jaltevio.UI.One.Library.LocalizedString("Toolbar.Test.Unknown", Jaltevio.System.Localization.TranslationOptionsEnum.toNoDefault));
		}

		[Fact]
		public void ContextMenuSortsTheItemsOfASortedNodeAndHidesADisabledItemThatAsksIt()
		{
			var menu = new Jaltevio.Windows.ContextMenu(new LIString("Menu.Test"));
			menu.Add(new MenuTemplate(new LIString("Menu.Test"),
				new CommandCenter.Template.Item("Tools", "Tools", CommandCenter.NodeOptionsEnum.noSorted),
				new CommandCenter.Template.Item("Tools.Zoom", "Zoom"),
				new CommandCenter.Template.Item("Tools.Align", "Align"),
				new CommandCenter.Template.Item("Tools.Hidden", "Hidden", CommandCenter.NodeOptionsEnum.noHideDisabled)));

			var tools = (ToolStripMenuItem)menu.MenuObject.Items[0];
			Assert.Equal("Tools", tools.Text);
			var items = tools.DropDownItems.Cast<ToolStripItem>().ToArray();
			Assert.Equal(new[] { "Align", "Hidden", "Zoom" }, items.Select(i => i.Text).ToArray());

			// No command answers them: all are disabled, and only the one asking it is hidden.
			Assert.True(items.All(i => !i.Enabled));
			Assert.False(items[1].Available);
			Assert.True(items[0].Available);
		}

		[Fact]
		public void ASplitButtonLeavesTheToolbarWithItsTemplate()
		{
			var bitmap = new global::System.Drawing.Bitmap(16, 16);
			var template = new ToolbarTemplate(new LIString("Toolbar.Test"),
				new CommandCenter.Template.Item("Tools", bitmap),
				new CommandCenter.Template.Item("Tools.Zoom", bitmap));
			using (var toolbar = new Toolbar(new LIString("Toolbar.Test")))
			{
				toolbar.Add(template);
				Assert.IsType<ToolStripSplitButton>(Assert.Single(toolbar.Items.Cast<ToolStripItem>()));

				toolbar.Remove(template);
				Assert.Empty(toolbar.Items);
			}
		}

		[Fact]
		public void ATextBoxASpinBoxAndASeparatorLeaveTheToolbarWithTheirTemplate()
		{
			var bitmap = new global::System.Drawing.Bitmap(16, 16);
			var template = new ToolbarTemplate(new LIString("Toolbar.Test"),
				new CommandCenter.Template.TextBoxItem("Find", "", bitmap, null, CommandCenter.NodeOptionsEnum.noNone),
				new CommandCenter.Template.Item("Separator1", "-"),
				new CommandCenter.Template.TextBoxItem("Size", 1, bitmap, null, CommandCenter.NodeOptionsEnum.noNone) { IsInteger = true });
			using (var toolbar = new Toolbar(new LIString("Toolbar.Test")))
			{
				toolbar.Add(template);
				Assert.Equal(3, toolbar.Items.Count);

				toolbar.Remove(template);
				Assert.Empty(toolbar.Items);
			}
		}

		[Fact]
		public void ToolbarButtonFollowsItsCommandsEnabledState()
		{
			var delete = new Command(new LIString("Command.Test.Delete"), new InputEvent("Toolbar.Test.Delete"));
			delete.Enabled = true;
			var commands = new CommandCollection();
			commands.Add(delete);

			using (var toolbar = new Toolbar(new LIString("Toolbar.Test")))
			{
				toolbar.Add(Template());
				toolbar.Add(commands);
				ToolStripItem button = toolbar.Items[2];
				Assert.True(button.Enabled);

				delete.Enabled = false;
				Assert.False(button.Enabled);

				// Once the command collection leaves, nothing answers the item.
				delete.Enabled = true;
				toolbar.Remove(commands);
				Assert.False(button.Enabled);
			}
		}
	}
}
