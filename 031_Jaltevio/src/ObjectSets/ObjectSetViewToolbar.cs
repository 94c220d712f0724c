/*
 * Defines the toolbar for the object set view with one default template that pairs command names
 * with icons, covering sort, hide, delete, chart and export commands.
 */
using static Jaltevio.Commands.CommandCenter;
using Jaltevio.Properties;
using Jaltevio.Windows;

namespace Jaltevio.ObjectSets
{
    /// <summary>
    /// The toolbar and its template share the same localized key; the constructor adds the
    /// template.
    /// </summary>
    public class ObjectSetViewToolbar : Toolbar { public ObjectSetViewToolbar() : base(new Jaltevio.System.LIString("Toolbar.ObjectSets.ObjectSetView")) { Add(new DefaultTemplate()); }
      public class DefaultTemplate : Jaltevio.Windows.ToolbarTemplate {
        /// <summary>
        /// Entries are listed in toolbar order and keyed by command name; "Sort" and
        /// "Sort.Ascending" share an icon, and the entry keyed Separator2 takes the string "-"
        /// instead of an image.
        /// </summary>
        public DefaultTemplate() : base(new Jaltevio.System.LIString("Toolbar.ObjectSets.ObjectSetView"), new Jaltevio.Commands.CommandCenter.Template.Item[] {
          new Template.Item("Sort",                                     Resources.Sort_Ascending),
          new Template.Item("Sort.Ascending",                           Resources.Sort_Ascending),
          new Template.Item("Sort.Descending",                          Resources.Sort_Descending),
          new Template.Item("Sort.Default",                             Resources.Sort_Default),
          new Template.Item("Hide",                                     Resources.ObjectSets_ObjectSetViewToolbar_Hide),
          new Template.Item("Delete",                                   Resources.ObjectSets_ObjectSetViewToolbar_Delete),
          new Template.Item("Histogram",                                Resources.ObjectSets_ObjectSetViewToolbar_Histogram),
          new Template.Item("ScatterPlot",                              Resources.ObjectSets_ObjectSetViewToolbar_ScatterPlot),
          new Template.Item("Separator2",                               "-"),
          new Template.Item("Export to Excel",                          Resources.ObjectSets_ObjectSetViewToolbar_Export_ToExcel),
          new Template.Item("Export to CSV",                            Resources.Export_CSV)
          }) { }
      }
    }
}
