using Jaltevio.Commands;
using Jaltevio.Properties;
using Jaltevio.System;

namespace Jaltevio.Windows
{
  /// <summary>
  /// Toolbar offering the standard commands of a collection editor.
  /// </summary>
  public abstract class CollectionEditorToolbar : Toolbar
  {
    public CollectionEditorToolbar(LIString prefix)
      : base(prefix)
    {
      // Every collection editor toolbar starts with the default commands.
      Add(new DefaultTemplate(prefix));
    }

    /// <summary>
    /// Represents the default items of a collection editor toolbar.
    /// </summary>
    public class DefaultTemplate : ToolbarTemplate
    {
      /// <summary>
      /// Items with text "-" become separators. The one between Delete and Undo is hidden whenever
      /// no visible item sits before it.
      /// </summary>
      public DefaultTemplate(LIString prefix)
        : base(prefix, new CommandCenter.Template.Item[]
          {
            new CommandCenter.Template.Item("New", Resources.Object_New),
            new CommandCenter.Template.Item("Delete", Resources.Object_Delete),
            new CommandCenter.Template.Item("Separator1", "-"),
            new CommandCenter.Template.Item("Undo", Resources.Object_Undo),
            new CommandCenter.Template.Item("Separator2", "-"),
            new CommandCenter.Template.Item("Validate", Resources.Object_Validate)
          })
      { }
    }
  }
}
