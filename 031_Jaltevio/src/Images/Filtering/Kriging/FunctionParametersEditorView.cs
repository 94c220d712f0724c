using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Jaltevio.System;
using Jaltevio.Math;
using Jaltevio.Windows;

namespace Jaltevio.Images.Filtering.Kriging
{
    /// <summary>
    /// View for the parameters of a function, with the constraints to igure out wether a certain track bar should be visible or not.
    /// </summary>
    public partial class FunctionParametersEditorView : UserControl, IPropertyChangeEvents
    {
        #region Variables

        private IFunction m_function;
        private bool m_sillAutoFit;
        private int m_variogramIndex;
        /// <summary>
        /// Rows are 0 sill, 1 range, 2 third, 3 angle, 4 anisotropy. Each row holds the label and
        /// then the track bar, and RowEnabled and RowVisible loop over exactly these two columns.
        /// </summary>
        private Control[][] m_tableControls;

        #endregion

        #region Property change handling

        /// <summary>
        /// Property changing multi cast delegate.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanging;
        /// <summary>
        /// Property changed multi cast delegate.
        /// </summary>
        private WeakMulticastDelegate m_propertyChanged;

        /// <summary>
        /// Registers a delegate to the PropertyChanging event. This is a weak multicast event, meaning that
        /// reference count of the Delegate will be decreased after every event, so the Delegate can be freed
        /// if no other strong references exists.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                // The delegate list is created on first subscription, so an instance with no
                // subscribers allocates none.
                if (m_propertyChanging == null)
                {
                    m_propertyChanging = new WeakMulticastDelegate();
                }

                // Add event handler.
                m_propertyChanging.Add(value);
            }
            remove
            {
                // Check Delegate.
                if (m_propertyChanging != null)
                {
                    // Remove value.
                    m_propertyChanging.Remove(value);
                }
            }
        }

        /// <summary>
        /// Registers a delegate to the PropertyChanged event. This is a weak multicast event, meaning that
        /// reference count of the Delegate will be decreased after every event, so the Delegate can be freed
        /// if no other strong references exists.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                // Same lazy creation as for PropertyChanging.
                if (m_propertyChanged == null)
                {
                    m_propertyChanged = new WeakMulticastDelegate();
                }

                // Add event handler.
                m_propertyChanged.Add(value);
            }
            remove
            {
                // Check Delegate.
                if (m_propertyChanged != null)
                {
                    // Remove value.
                    m_propertyChanged.Remove(value);
                }
            }
        }

        #endregion

        /// <summary>
        /// Construct a FunctionParametersEditorView instance.
        /// </summary>
        public FunctionParametersEditorView()
        {
            InitializeComponent();

            // Hookup event handlers.
            m_trackBarSill.Scroll += new EventHandler(OnSillTrackBarScroll);
            m_trackBarRange.Scroll += new EventHandler(OnRangeTrackBarScroll);
            m_trackBarThird.Scroll += new EventHandler(OnThirdTrackBarScroll);
            m_trackBarAngle.Scroll += new EventHandler(OnAngleTrackBarScroll);
            m_trackBarAnisotropy.Scroll += new EventHandler(OnAnisotropyTrackBarScroll);

            // Initialize table controls.
            m_tableControls = new Control[][]
            {
                new Control[] { m_labelSill, m_trackBarSill},
                new Control[] { m_labelRange, m_trackBarRange},
                new Control[] { m_labelThird, m_trackBarThird},
                new Control[] { m_labelAngle, m_trackBarAngle},
                new Control[] { m_labelAnisotropy, m_trackBarAnisotropy}
            };

            // Hide rows.
            RowEnabled(0, false);
            // The sill row always stays visible and is only enabled or disabled. The other rows
            // stay hidden until SetFunction decides their visibility.
            RowVisible(1, false);
            RowVisible(2, false);
            RowVisible(3, false);
            RowVisible(4, false);

            // Disable this.
            Enabled = false;
        }

        /// <summary>
        /// Set the function, and inform this class about the range in which the Sill parameter can lie.
        /// </summary>
        /// <param name="function">Function to be shown/edited.</param>
        /// <param name="variogramIndex">Variogram index.</param>
        /// <param name="sillBounds">Bounds of Sill parameter.</param>
        /// <param name="rangeMax">Maximum of the Range parameter.</param>
        public void SetFunction(IFunction function, int variogramIndex, IRangeD sillBounds, int rangeMax)
        {
            // Remove event handler from old function.
            if (m_function != null)
            {
                // Cast to IPropertyChangeEvents.
                (m_function as IPropertyChangeEvents).PropertyChanged -= new PropertyChangedEventHandler(OnFunctionPropertyChanged);
            }
            
            // Set function to null.
            m_function = null;

            // Set variogram index.
            m_variogramIndex = variogramIndex;

            // Set visibility of rows.
            RowEnabled(0, !SillAutoFit);
            // Row visibility follows the function. Range needs at least two parameters and the
            // third row needs three; with ParameterCount 2 only the range row shows. Angle and
            // anisotropy show only for anisotropic functions.
            RowVisible(1, function.ParameterCount > 1);
            RowVisible(2, function.ParameterCount > 2);
            RowVisible(3, function.IsAnisotropic);
            RowVisible(4, function.IsAnisotropic);
            
            // Set track bar values.
            double value = function.Sill[m_variogramIndex];
            // The bounds are widened to include the current sill so Set does not clamp it. For
            // example, bounds 0..10 with a sill of 12 give a track bar range of 0..12.
            m_trackBarSill.Set(global::System.Math.Min(sillBounds.Minimum, value), global::System.Math.Max(sillBounds.Maximum, value), value);

            // Call 'ApplyAutoSet' on track bar.
            MethodInfo methodInfo = m_trackBarSill.GetType().GetMethod("ApplyAutoSet",
                BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
            // Calls the non-public ApplyAutoSet through reflection. If the track bar type has no
            // such method, GetMethod returns null and this line throws a NullReferenceException.
            methodInfo.Invoke(m_trackBarSill, null);

            // Set possible range values.
            m_trackBarRange.Set(0.001, (Double)rangeMax);

            // Assign value of track bar based on parameter count.
            if (function.ParameterCount > 1) m_trackBarRange.Value = function.Parameter[1];
            // m_function is still null here, so any scroll handlers fired by these assignments do
            // not write back into the function.
            if (function.ParameterCount > 2) m_trackBarThird.Value = function.Parameter[2];

            m_trackBarAngle.Value = function.Angle * 180.0 / global::System.Math.PI;
            m_trackBarAnisotropy.Value = function.Anisotropy;

            // Store refrence to new function.
            m_function = function;

            // Add event handler to new function.
            if (m_function != null)
            {
                // Cast to IPropertyChangeEvents.
                (m_function as IPropertyChangeEvents).PropertyChanged += new PropertyChangedEventHandler(OnFunctionPropertyChanged);
            }
        }

        /// <summary>
        /// Gets or sets whether the value of the sill track bar is automatically calculated based on the data in the diffuse images.
        /// </summary>
        public bool SillAutoFit
        {
            get { return m_sillAutoFit; }
            // Assign raises PropertyChanging and PropertyChanged around a call to SetSillAutoFit,
            // which it finds by its name as a string. Renaming that method breaks this call.
            set { PropertyChangeEventsHelper.Assign<bool>(this, "SillAutoFit", "SetSillAutoFit", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Gets or sets whether the possibility to modify the SillAutoFit option is supposed to be locked or not.
        /// </summary>
        public bool SillAutoFitLocked
        {
            get { return !m_checkBoxAutoSill.Enabled; }
            // Locking only disables the check box. SillAutoFit can still be set from code.
            set { m_checkBoxAutoSill.Enabled = !value; }
        }

        /// <summary>
        /// Called when the Sill track bar is changed by the user.
        /// </summary>
        private void OnSillTrackBarScroll(object sender, EventArgs e)
        {
            // The null check skips scrolls that happen before any function is set and those during
            // SetFunction.
            if (m_function != null) m_function.Sill[m_variogramIndex] = m_trackBarSill.Value;
        }

        /// <summary>
        /// Called when the Range track bar is changed by the user.
        /// </summary>
        private void OnRangeTrackBarScroll(object sender, EventArgs e)
        {
            // Writes index 1, the same index the range row shows.
            if (m_function != null) m_function.Parameter[1] = m_trackBarRange.Value;
        }

        /// <summary>
        /// Called when the Third track bar is changed by the user.
        /// </summary>
        private void OnThirdTrackBarScroll(object sender, EventArgs e)
        {
            if (m_function != null) m_function.Parameter[2] = m_trackBarThird.Value;
        }

        /// <summary>
        /// Called when the Angle track bar is changed by the user.
        /// </summary>
        private void OnAngleTrackBarScroll(object sender, EventArgs e)
        {
            // The track bar works in degrees from -90 to 90, and the value is stored multiplied by
            // π/180. For example, 45 is stored as about 0.785.
            if (m_function != null) m_function.Angle = m_trackBarAngle.Value * global::System.Math.PI / 180.0;
        }

        /// <summary>
        /// Called when the Anisotropy track bar is changed by the user.
        /// </summary>
        private void OnAnisotropyTrackBarScroll(object sender, EventArgs e)
        {
            if (m_function != null) m_function.Anisotropy = m_trackBarAnisotropy.Value;
        }

        /// <summary>
        /// Called when the autofit check box is changed by the user.
        /// </summary>
        private void OnCheckBoxAutoSillCheckedChanged(object sender, EventArgs e)
        {
            // SetSillAutoFit writes Checked back with the same value. CheckedChanged does not fire
            // when the value is unchanged, so this does not loop.
            SillAutoFit = m_checkBoxAutoSill.Checked;
        }

        /// <summary>
        /// Function PropertyChanged event handler.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">EventArgs.</param>
        private void OnFunctionPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            switch(e.PropertyName)
            {
                case "Sill":
                    // Update control.
                    m_trackBarSill.Value = m_function.Sill[m_variogramIndex];
                    break;
                case "Parameter":
                    // Any parameter index other than 1 is shown on the third track bar, which
                    // reads Parameter[2].
                    switch(e.Index)
                    {
                        case 1:
                            // Update control.
                            m_trackBarRange.Value = m_function.Parameter[1];
                            break;
                        default:
                            // Update control.
                            m_trackBarThird.Value = m_function.Parameter[2];
                            break;
                    }
                    break;
                case "Angle":
                    m_trackBarAngle.Value = m_function.Angle * 180.0 / global::System.Math.PI;
                    break;
                case "Anisotropy":
                    m_trackBarAnisotropy.Value = m_function.Anisotropy;
                    break;
                // Changes to other properties leave the controls as they are.
                default:
                    break;
            }
        }

        /// <summary>
        /// Property assign method.
        /// </summary>
        /// <param name="value">Value to be assigned.</param>
        private void SetSillAutoFit(bool value)
        {
            // Set new value.
            m_sillAutoFit = value;

            // Update Checkbox.
            m_checkBoxAutoSill.Checked = m_sillAutoFit;

            // Enabled/disable first row.
            RowEnabled(0, !value);
        }

        /// <summary>
        /// Changes 'Enabled' property value of controls in a row.
        /// </summary>
        /// <param name="row">Row.</param>
        /// <param name="enable">Enable/disable.</param>
        private void RowEnabled(int row, bool enable)
        {
            // Loop through the columns.
            for (int column = 0; column < 2; column++)
            {
                // Set enabled state.
                m_tableControls[row][column].Enabled = enable;
            }
        }

        /// <summary>
        /// Changes 'Visible' property value of controls in a row.
        /// </summary>
        /// <param name="row">Row.</param>
        /// <param name="visible">Visible/hide.</param>
        private void RowVisible(int row, bool visible)
        {
            // Loop through the columns.
            for (int column = 0; column < 2; column++)
            {
                // Set visibility.
                m_tableControls[row][column].Visible = visible;
            }
        }
    }
}
