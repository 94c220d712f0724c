/*
 * Defines the measurement toolbar. The toolbar adds a single default template, which lists four
 * measurement commands by name, each with its icon. Two commands act on extracted objects and two
 * on interactive shapes, each in a per-object and a global form.
 */
using System;
using Jaltevio.Commands;
using Jaltevio.Windows;
using Jaltevio.Properties;
using Jaltevio.System;

namespace Jaltevio.Measurements
{
    public class MeasurementToolbar : Toolbar
    {
        public MeasurementToolbar() : base(new LIString("Toolbar.Measurement"))
        {
            Add(new DefaultTemplate());
        }

        public class DefaultTemplate : ToolbarTemplate
        {
            /// <summary>
            /// Each item pairs a command name with an icon resource. The command names are looked
            /// up elsewhere by CommandCenter, so they must match the names the commands are
            /// registered under.
            /// </summary>
            public DefaultTemplate() 
                : base(new LIString("Toolbar.Measurement"), new CommandCenter.Template.Item[]
            {
                new CommandCenter.Template.Item("Object Measurements", Resources.Shape_MeasurementToolbar_ComputeExtracted),
                new CommandCenter.Template.Item("Object Global Measurements", Resources.Shape_MeasurementToolbar_ComputeGlobalExtracted),
                new CommandCenter.Template.Item("Interactive Shape Measurements", Resources.Shape_MeasurementToolbar_ComputeInteractive),
                new CommandCenter.Template.Item("Interactive Shape Global Measurements", Resources.Shape_MeasurementToolbar_ComputeGlobalInteractive),
              
            })
            { }
        }
    }
}
