/*
 * Edits a PointCloudsViewer's point size, color mode, color and shader. The viewer is held through
 * a weak reference. Edits in the controls write straight to the viewer, and its PropertyChanged
 * events bring PointSize and Color changes back into the controls. The shader list is the first
 * IPointCloudsShaderCollection the application supplies, or else a new collection filled from
 * Globals.PointCloudsShaders. Picking a shader assigns it to the viewer and loads its code into
 * the text box, and typing in the box writes the code back. The m_skipSelection flag is set inside
 * the PropertyRestore blocks so that loading code does not count as typing.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using Jaltevio.System;

namespace Jaltevio.PointClouds
{
    public partial class PointCloudsViewerPropertiesView : UserControl
    {
        public PointCloudsViewerPropertiesView()
        {
            InitializeComponent();
        }

        public PointCloudsViewerPropertiesView(PointCloudsViewer viewer)
            : this()
        {
            m_viewer.Target = viewer;
            // Subscribing here and unsubscribing on Disposed keeps the viewer from calling into a
            // disposed view; the unsubscribe is skipped if the viewer has already been collected.
            viewer.PropertyChanged += OnPointCloudsViewerPropertyChanged;
            Disposed += delegate
            {
                PointCloudsViewer current = Viewer;
                if (current != null)
                    current.PropertyChanged -= OnPointCloudsViewerPropertyChanged;
            };

            // Both controls are limited to 0 to 3, which replaces the 0 to 10 range set in the
            // designer.
            double max = 3;

            m_floatTrackbarPointSize.Minimum = 0f;
            m_floatTrackbarPointSize.Maximum = max;
            m_floatTrackbarPointSize.IsInteger = false;

            m_numericUpDownPointSize.Minimum = 0;
            m_numericUpDownPointSize.Maximum = (decimal)max;

            m_floatTrackbarPointSize.Scroll += new EventHandler(OnFloatTrackbarPointSizeScroll);
            m_numericUpDownPointSize.ValueChanged += new EventHandler(OnNumericUpDownPointSizeValueChanged);

            m_floatTrackbarPointSize.Value = viewer.PointSize;
            m_numericUpDownPointSize.Value = (decimal)viewer.PointSize;

            // This goes through the weak reference, which is still alive because the constructor
            // holds viewer.
            if (Viewer.UsePointData)
                m_radioUsePointData.Checked = true;
            else
                m_radioUniqueColor.Checked = true;

            m_buttonColor.BackColor = viewer.Color;

            // Shader

            m_shader = DefaultShader;

            // Without an application, or if it supplies no collection, the fallback below builds
            // one.
            if (Library.Application != null)
            {
                var shaders = Library.Application.Get<IPointCloudsShaderCollection>(true);
                if (shaders != null && shaders.Length > 0)
                {
                    m_shaders = shaders[0];
                }
            }

            if (m_shaders == null)
            {
                m_shaders = new PointCloudsShaderCollection();
                foreach (var function in Globals.PointCloudsShaders)
                {
                    m_shaders.Add(function);
                }
            }

            // The item text formatter is installed only when a starting shader was found;
            // otherwise the combo keeps its own item text.
            if (m_shader != null)
            {
                m_comboShader.GetItemString = delegate(object item)
                {
                    // Just return the name.
                    LIString name = ExtendedPropertiesHelper.Name[item];
                    return name != null ? name.LocalizedString : Library.LocalizedString("Object.Unnamed");
                };
            }

            // With m_skipSelection set, SetShader does not return early on a matching shader, so
            // the code box is still filled, and the text-change handler ignores that load.
            using (new PropertyRestore(this, "m_skipSelection", true))
            {
                m_comboShader.Enumerable = null;
                m_comboShader.Enumerable = m_shaders;

                // Ensure something is selected.
                if (m_comboShader.Items.Contains(m_shader))
                    m_comboShader.SelectedItem = m_shader;
                else
                    if (m_comboShader.Items.Count > 0)
                    m_comboShader.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// This key is read on each shader; only a value equal to true makes the code box read-only
        /// and disables Delete.
        /// </summary>
        internal static LIString m_readOnlyPropertyName = new LIString("Property.Object.ReadOnly");

        #region Events

        private void OnFloatTrackbarPointSizeScroll(Object sender, EventArgs e)
        {
            // The viewer's PropertyChanged for PointSize then copies the value into both controls,
            // which keeps the trackbar and the numeric box in step.
            Viewer.PointSize = m_floatTrackbarPointSize.Value;
        }

        private void OnNumericUpDownPointSizeValueChanged(Object sender, EventArgs e)
        {
            Viewer.PointSize = (double)m_numericUpDownPointSize.Value;
        }

        private void OnRadioUsePointData_CheckedChanged(object sender, EventArgs e)
        {
            Viewer.UsePointData = m_radioUsePointData.Checked;
        }

        /// <summary>
        /// Nothing is needed here: both radio buttons share one panel, so checking this one
        /// unchecks the other, and that handler sets UsePointData to false.
        /// </summary>
        private void OnRadioUniqueColor_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void OnButtonColorClick(object sender, EventArgs e)
        {
            // The dialog opens at the current color, and Cancel leaves the viewer unchanged.
            m_colorDialog.Color = Viewer.Color;

            if (m_colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                Viewer.Color = m_colorDialog.Color;
            }
        }

        /// <summary>
        /// Only PointSize and Color are mirrored; changes to UsePointData or Shader made elsewhere
        /// are not shown.
        /// </summary>
        private void OnPointCloudsViewerPropertyChanged(Object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PointSize")
            {
                m_floatTrackbarPointSize.Value = Viewer.PointSize;
                m_numericUpDownPointSize.Value = (decimal)Viewer.PointSize;
            }
            else if (e.PropertyName == "Color")
                m_buttonColor.BackColor = Viewer.Color;
        }

        #endregion

        #region Shader

        /// <summary>
        /// A weak reference, so this view does not keep the viewer alive; Viewer returns null once
        /// the viewer is collected.
        /// </summary>
        private WeakReference m_viewer = new WeakReference(null);

        private PointCloudsViewer Viewer
        {
            get { return m_viewer.Target as PointCloudsViewer; }
        }

        private bool m_skipSelection = false;

        private void OnComboShaderSelectedIndexChanged(Object sender, EventArgs e)
        {
            // Handle the selection of a default shader.

            IPointCloudsShader shader = m_comboShader.SelectedValue as IPointCloudsShader;

            // m_shader keeps the last non-null pick, but SetShader still runs with null, which
            // clears the viewer's shader and empties the code box.
            if (shader != null)
                m_shader = shader;

            SetShader(shader);
        }

        private void OnTextShaderCode_TextChanged(object sender, EventArgs e)
        {
            // Skipped while code is being loaded programmatically.
            if (m_skipSelection)
                return;

            IPointCloudsShader shader = GetShader();

            if (shader != null)
            {
                string oldShaderCode = shader.ShaderCode;

                try
                {
                    // The shader stores code with LF line endings, while the box shows CRLF; if
                    // the setter throws, the previous code is assigned back.
                    shader.ShaderCode = m_textShaderCode.Text.Replace("\r\n", "\n");
                }
                catch (global::System.Exception)
                {
                    shader.ShaderCode = oldShaderCode;
                }
            }
        }

        private void OnButtonDelete(object sender, EventArgs e)
        {
        }

        private void OnButtonNew(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Gets or sets the collection of shaders listed by this view.
        /// </summary>
        public IPointCloudsShaderCollection Shaders
        {
            get { return m_shaders; }
            set { m_shaders = value; }
        }

        /// <summary>
        /// Returns the viewer's current shader, or else the first global shader whose name key is
        /// "PointCloudsShader.Gaussian", or else null.
        /// </summary>
        private IPointCloudsShader DefaultShader
        {
            get
            {
                IPointCloudsShader shader = null;

                shader = Viewer.Shader;

                if (shader == null)
                {
                    // Get the first defined shader code that's named Gaussian ...

                    foreach (IPointCloudsShader function in Globals.PointCloudsShaders)
                    {
                        LIString name = ExtendedPropertiesHelper.Name[function];

                        if (name != null)
                        {
                            if (name.Value == "PointCloudsShader.Gaussian")
                            {
                                shader = function;
                                break;
                            }
                        }
                    }
                }

                return shader;
            }
        }

        private void SetShader(IPointCloudsShader shader)
        {
            // Reselecting the current shader leaves the code box untouched, except while loading.
            if (shader == GetShader() && !m_skipSelection)
                return;

            // The viewer gets the new shader before the box is refilled.
            if (Viewer != null)
                Viewer.Shader = shader;

            using (new PropertyRestore(this, "m_skipSelection", true))
            {
                // Update the shader code...
                m_textShaderCode.Text = shader != null ? shader.ShaderCode.Replace("\r\n", "\n").Replace("\n", "\r\n") : "";

                // Equals on the boxed value gives false for a missing or non-boolean value, so
                // such shaders stay editable.
                m_textShaderCode.ReadOnly = true.Equals(ExtendedPropertiesHelper.Value[shader, m_readOnlyPropertyName]);
            }

            // Delete is enabled only for editable shaders.
            m_buttonDelete.Enabled = !m_textShaderCode.ReadOnly;
        }

        /// <summary>
        /// The viewer's shader wins; the combo selection is used only once the viewer is gone.
        /// </summary>
        private IPointCloudsShader GetShader()
        {
            if (Viewer != null)
            {
                return Viewer.Shader;
            }
            else
            {
                return m_comboShader.SelectedValue as IPointCloudsShader;
            }
        }

        private IPointCloudsShader m_shader;

        /// <summary>
        /// Replacing it through Shaders does not refill the combo box.
        /// </summary>
        private IPointCloudsShaderCollection m_shaders;

        private NewPointCloudsShaderDialog m_newPointCloudsShaderDialog;

        #endregion
    }
}
