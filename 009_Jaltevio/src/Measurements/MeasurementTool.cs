/*
 * Wraps three commands (compute, global compute and selection dialog) and keeps them current by
 * calling UpdateCommands whenever the data object, the measurements dictionary or either one's
 * contents change. The constructor builds the commands and hooks their Executing events, and
 * subscribes to the initial dictionary. The Data and Measurements setters move the subscriptions
 * from the old object to the new one. The global compute renders the attribute's object set into a
 * label image sized like the first measurer's image. It then labels that image into a new
 * ObjectSet, computes statistics against the measurer image and returns the set as the command
 * result, raising Measuring before and Measured after.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Jaltevio.Measurements
{
    using Geometry;
    using Images;
    using ObjectSets;
    using ObjectSets.Bitmaps.Generation;
    using ObjectSets.Measurements;
    using ObjectSets.Utility;
    using Images.Utility;

    using Jaltevio.Commands;
    using Jaltevio.System;
    using Jaltevio.System.Collections;
    using Jaltevio.System.Collections.Generic;
    using Jaltevio.Windows;

    public partial class MeasurementTool : ICommandContainer, IDisposable
    {
        /// <summary>
        /// Current subject of the commands; change it only through Data, so that event
        /// subscriptions follow the object.
        /// </summary>
        object m_data = null;

        /// <summary>
        /// Builds the three commands and adds them to itself in the order compute, global compute,
        /// selection dialog.
        /// </summary>
        public class CommandCollection : Commands.CommandCollection
        {
            Command m_compute = null;
            Command m_computeGlobal = null;
            /// <summary>
            /// Uses fixed resource and input-event keys, unlike the other two commands, whose keys
            /// come from constructor arguments.
            /// </summary>
            Command m_selectionDialog =
                new Command(
                    new LIString("Command.Mesurements.MeasurementTool.SelectionDialog", true),
                    new InputEvent("Toolbar.Measurement.SelectionDialog"));

            public Command Compute
            {
                get { return m_compute; }
            }

            public Command ComputeGlobal
            {
                get { return m_computeGlobal; }
            }

            public Command SelectionDialog
            {
                get { return m_selectionDialog; }
            }

            public CommandCollection(
                string computeCommandName, string computeGlobalCommandName)
            {
                // Example: computeCommandName "Area" gives the key
                // "Command.Mesurements.MeasurementTool.Area" and the input event
                // "Toolbar.Measurement.Area".
                m_compute =
                    new Command(
                        new LIString(string.Format("Command.Mesurements.MeasurementTool.{0}", computeCommandName), true),
                        new InputEvent(string.Format("Toolbar.Measurement.{0}", computeCommandName)));

                m_computeGlobal =
                    new Command(
                        new LIString(string.Format("Command.Mesurements.MeasurementTool.{0}", computeGlobalCommandName), true),
                        new InputEvent(string.Format("Toolbar.Measurement.{0}", computeGlobalCommandName)));

                Add(m_compute);
                Add(m_computeGlobal);
                Add(m_selectionDialog);
            }
        }

        CommandCollection m_commands = null;
        /// <summary>
        /// Both events use weak multicast delegates created on the first subscription; null means
        /// no handler was ever added, and OnComputeGlobal checks for that.
        /// </summary>
        WeakMulticastDelegate m_measuring = null;
        WeakMulticastDelegate m_measured = null;

        /// <summary>
        /// Detaches the command handlers and clears references. m_commands is null afterwards, so
        /// this must run only once, and Commands returns null from then on.
        /// </summary>
        public void Dispose()
        {
            m_commands.Compute.Executing -= OnCompute;
            m_commands.ComputeGlobal.Executing -= OnComputeGlobal;
            m_commands.SelectionDialog.Executing -= OnSelectionDialog;
            m_data = null;
            m_measurements = null;
            m_commands = null;
        }

        ICommandCollection ICommandContainer.Commands
        {
            get { return m_commands; }
        }

        /// <summary>
        /// The add accessor creates the store lazily; the remove accessor does nothing if no
        /// handler was ever added.
        /// </summary>
        public event MeasureEventHandler Measuring
        {
            add
            {
                if (m_measuring == null)
                {
                    m_measuring = new WeakMulticastDelegate();
                }
                m_measuring.Add(value);
            }

            remove
            {
                if (m_measuring != null)
                {
                    m_measuring.Remove(value);
                }
            }
        }

        public event MeasureEventHandler Measured
        {
            add
            {
                if (m_measured == null)
                {
                    m_measured = new WeakMulticastDelegate();
                }
                m_measured.Add(value);
            }

            remove
            {
                if (m_measured != null)
                {
                    m_measured.Remove(value);
                }
            }
        }

        public object Data
        {
            get { return m_data; }

            set
            {
                // Assigning the same object again returns early, so its handlers are not
                // subscribed a second time.
                if (value == m_data)
                {
                    return;
                }

                // The old object is unhooked before the field changes, so its later changes no
                // longer trigger UpdateCommands for this tool.
                UnhandleEvents(m_data);
                m_data = value;
                HandleEvents(m_data);

                UpdateCommands();
            }
        }

        /// <summary>
        /// Created eagerly and subscribed by the constructor, so the tool always starts with an
        /// empty, observed dictionary.
        /// </summary>
        private MeasurementsDictionary m_measurements = new MeasurementsDictionary();
        public MeasurementsDictionary Measurements
        {
            get
            {
                return m_measurements;
            }

            set
            {
                if (value == m_measurements)
                {
                    return;
                }

                // The old dictionary is unhooked first so that its events no longer refresh this
                // tool's commands.
                if (m_measurements != null)
                {
                    HandleEvents(m_measurements, false);
                }

                m_measurements = value;

                // Null is replaced with a new empty dictionary, so Measurements is non-null after
                // the setter returns.
                if (m_measurements == null)
                {
                    m_measurements = new MeasurementsDictionary();
                }

                if (m_measurements != null)
                {
                    HandleEvents(m_measurements, true);
                }

                UpdateCommands();
            }
        }

        public CommandCollection Commands
        {
            get { return m_commands; }
        }

        public MeasurementTool(
            string computeCommandName, string computeGlobalCommandName)
        {
            m_commands = new CommandCollection(computeCommandName, computeGlobalCommandName);

            m_commands.Compute.Executing += OnCompute;
            m_commands.ComputeGlobal.Executing += OnComputeGlobal;
            m_commands.SelectionDialog.Executing += OnSelectionDialog;

            // Subscribes to the dictionary created by the field initializer; later dictionaries
            // are subscribed by the Measurements setter.
            HandleEvents(m_measurements, true);
        }

        /// <summary>
        /// Loads the dialog type by its assembly-qualified name at run time. If the type cannot be
        /// resolved, form is null and the next call throws.
        /// </summary>
        public void SelectionDialog()
        {
            Type form = Type.GetType("Jaltevio.Measurements.MeasurementSelectionDialog, Jaltevio.UI.1");
            // CreateInstance with null arguments runs the type's parameterless constructor, public
            // or not; the form is then shown modally.
            object obj = form.InvokeMember(
                null,
                BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public |
                BindingFlags.NonPublic | BindingFlags.CreateInstance,
                null, null, null);
            (obj as Form).ShowDialog();
        }

        /// <summary>
        /// Only objects that are both IShapeSet and ICollectionEvents are subscribed; any other
        /// data is stored without change notifications.
        /// </summary>
        private void HandleEvents(object data)
        {
            if (data is IShapeSet)
            {
                if (data is ICollectionEvents)
                {
                    ICollectionEvents iEvents = data as ICollectionEvents;
                    iEvents.ItemAdded += OnShapeSetChanged;
                    iEvents.ItemChanged += OnShapeSetChanged;
                    iEvents.ItemRemoved += OnShapeSetChanged;
                    iEvents.Cleared += OnShapeSetChanged;
                }
            }
        }

        private void UnhandleEvents(object data)
        {
            if (data is IShapeSet)
            {
                if (data is ICollectionEvents)
                {
                    ICollectionEvents iEvents = data as ICollectionEvents;
                    iEvents.ItemAdded -= OnShapeSetChanged;
                    iEvents.ItemChanged -= OnShapeSetChanged;
                    iEvents.ItemRemoved -= OnShapeSetChanged;
                    iEvents.Cleared -= OnShapeSetChanged;
                }
            }
        }

        /// <summary>
        /// One method both subscribes and unsubscribes, so the handler list stays the same in both
        /// directions.
        /// </summary>
        private void HandleEvents(MeasurementsDictionary dictionary, bool handle)
        {
            if (handle)
            {
                dictionary.ItemAdded += OnMeasurementsDictionaryChanged;
                dictionary.ItemChanged += OnMeasurementsDictionaryChanged;
                dictionary.ItemRemoved += OnMeasurementsDictionaryChanged;
                dictionary.Cleared += OnMeasurementsDictionaryChanged;
                dictionary.PropertyChanged += OnMeasurementsDictionaryPropertyChanged;
            }
            else
            {
                dictionary.ItemAdded -= OnMeasurementsDictionaryChanged;
                dictionary.ItemChanged -= OnMeasurementsDictionaryChanged;
                dictionary.ItemRemoved -= OnMeasurementsDictionaryChanged;
                dictionary.Cleared -= OnMeasurementsDictionaryChanged;
                dictionary.PropertyChanged -= OnMeasurementsDictionaryPropertyChanged;
            }
        }

        /// <summary>
        /// The dictionary, its properties and the shape set all lead to the same UpdateCommands
        /// refresh.
        /// </summary>
        private void OnMeasurementsDictionaryChanged(object sender, ICollectionEventArgs e)
        {
            UpdateCommands();
        }

        private void OnMeasurementsDictionaryPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            UpdateCommands();
        }

        private void OnShapeSetChanged(object sender, ICollectionEventArgs e)
        {
            UpdateCommands();
        }

        private void OnCompute(object sender, IExecutionEventArgs e)
        {
            Compute();
        }

        /// <summary>
        /// Acts only when the data is an IAttribute; for any other data e.Result stays as it was
        /// and no event is raised.
        /// </summary>
        private void OnComputeGlobal(object sender, IExecutionEventArgs e)
        {
            IAttribute attribute = m_data as IAttribute;

            if (attribute != null)
            {
                IObjectSet objectSet = attribute.ObjectSet;

                // Event arguments are allocated only when a Measuring or Measured handler exists;
                // the second argument is null.
                MeasureEventArgs args =
                    m_measuring != null || m_measured != null
                    ? new MeasureEventArgs(m_data, null)
                    : null;
                // measure global region
                WeakReference weakReference = ExtendedPropertiesHelper.Value[
                    Globals.Measurers[0], new LIString("Property.Measurer.Image")] as WeakReference;

                // The measurer image is held weakly. If the property is absent or the image has
                // been collected, the method returns before raising either event, leaving e.Result
                // unset.
                if (weakReference == null)
                {
                    return;
                }
                IImage label_image = weakReference.Target as Images.IImage;
                if (label_image == null)
                {
                    return;
                }

                // Measuring is raised only once a usable measurer image has been found.
                if (m_measuring != null)
                {
                    m_measuring.Invoke(this, args);
                }

                // The label image copies the measurer image's X and Y extents, cast to int, so
                // both images have the same grid.
                Image tmp_image = new Image(new Coordinates(
                    (int)label_image.Size.X.Value, (int)label_image.Size.Y.Value, AxisEnum.XY));

                // transform object set into image
                if (attribute.ObjectSet.Objects.Count > 0)
                {
                    // With objects present, the image is cleared and the object set is drawn into
                    // it with value 1.
                    tmp_image.Clear();
                    attribute.ToImage(tmp_image, 1);
                }
                else
                {
                    // With no objects, every pixel is set to 1, so the whole image forms the
                    // region that is measured.
                    tmp_image.Fill(1);
                }

                tmp_image.Category = new LIString("Image.Category.Label");

                // retrieve dir blocks
                ObjectSet objectSet1 = new ObjectSet();
                // Fills objectSet1 from the label image just built.
                tmp_image.Labels(objectSet1);

                // compute stats
                objectSet1.Statistics(label_image, new StatisticsEnum[1]);

                if (m_measured != null)
                {
                    m_measured.Invoke(this, args);
                }

                // The new object set becomes the command result; m_data is not modified.
                e.Result = objectSet1;
            }
        }

        private void OnSelectionDialog(object sender, IExecutionEventArgs e)
        {
            SelectionDialog();
        }
    }
}
