/*
 * A user control that lets a kernel-typed method argument be picked by name from a drop-down list
 * and edited in a separate dialog window. The constructor fills the list from the project's
 * kernels and leaves the control disabled. SetMethod wires the edit button and, when an
 * AxesProviderAttribute links this argument to another one, listens to that editor so the control
 * is enabled only for suitable images. Choosing a name, or closing the dialog, resolves the kernel
 * by name through the shared dialog, stores it and raises ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Aphelion4.Editors;
using Jaltevio.Geometry;
using System.Drawing;
using Jaltevio.System.Functions;
using Jaltevio.System;
using static Jaltevio.System.Functions.FunctionView;



namespace Aphelion4.Editors
{
    [Jaltevio.System.EditorAttribute(typeof(IKernel))]
    public partial class KernelArgumentEditor : System.Windows.Forms.UserControl, IArgumentEditor
    {
        /// <summary>
        /// The chosen kernel, or null while no name is selected.
        /// </summary>
        private IKernel m_value;
        /// <summary>
        /// Created on the first subscription, so raising is skipped while no handler was ever
        /// added.
        /// </summary>
        private WeakMulticastDelegate m_valueChanged;
        /// <summary>
        /// One dialog per editor; its kernel combo is kept at the same index as
        /// m_comboBoxKernelName, and names are resolved to kernels through it.
        /// </summary>
        private KernelEditorWindow m_kernelEditorWindow = new KernelEditorWindow();

        #region Constructor
        /// <summary>
        /// Public constructor
        /// </summary>
        public KernelArgumentEditor()
        {
            InitializeComponent();

            m_comboBoxKernelName.Items.Clear();
            foreach (Jaltevio.Geometry.Kernel kern in Application.Project.Kernels)
            {
                // Names are added in project order, so list index i starts out naming project
                // kernel i.
                m_comboBoxKernelName.Items.Add(Jaltevio.System.ExtendedPropertiesHelper.Name[kern].LocalizedString);
            }
            if (Application.Project.Kernels.Count > 0)
            {
                // This fires OnKernelNameSelectedIndexChanged, which resolves the first kernel; no
                // handler can be subscribed yet, so nothing is raised.
                m_comboBoxKernelName.SelectedIndex = 0;
            }
            else
            {
                m_comboBoxKernelName.SelectedIndex = -1;
            }
            // Stays disabled until OnAxesEditorValueChanged sees a non-null value that passes the
            // axes check.
            Enabled = false;
        }
        #endregion

        #region Events
        /// <summary>
        /// Occurs when value changes.
        /// </summary>
        public event System.EventHandler ValueChanged
        {
            add
            {
                if (m_valueChanged == null)
                    m_valueChanged = new WeakMulticastDelegate();
                m_valueChanged.Add(value);
            }
            remove
            {
                if (m_valueChanged != null)
                    m_valueChanged.Remove(value);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the current value of the editor.
        /// </summary>
        /// <exception cref="ArgumentException">Thrown if value is inappropriate to set.</exception>
        public object Value
        {
            get { return m_value; }
            set
            {
                // A null value is stored as is; any other object that is not an IKernel makes the
                // cast throw InvalidCastException.
                m_value = (IKernel)value;
                if (m_valueChanged != null)
                    m_valueChanged.Invoke(this, System.EventArgs.Empty);
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Called by Aphelion when creating the argument editor for a method parameter.
        /// </summary>
        /// <param name="method">The method with which this editor is associated.</param>
        /// <param name="argIndex">The index of the argument with which the editor is associated.</param>
        public void SetMethod(Method method, int argIndex)
        {

            // Stays -1 when no attribute names argIndex; if several do, the last one wins.
            int imageArgIndex = -1;
            Object[] attributes = method.MethodInfo.GetCustomAttributes(typeof(AxesProviderAttribute), false);
            foreach (AxesProviderAttribute at in attributes)
            {
                if (at.ArgumentIndex == argIndex)
                {
                    imageArgIndex = at.AxesProviderArgumentIndex;
                }
            }
            if (imageArgIndex != -1)
            {
                method.Editor(imageArgIndex).ValueChanged += OnAxesEditorValueChanged;
            }
            Object[] attributes2 = method.MethodInfo.GetCustomAttributes(typeof(NumberAttribute), false);
            if (attributes2.Length > 0)
            {
                // Only the first NumberAttribute for this argument decides whether the dialog
                // accepts integers only.
                NumberAttribute n = attributes2.Cast<NumberAttribute>().FirstOrDefault(at => at.ArgumentIndex == argIndex);
                if (n != null)
                {
                    m_kernelEditorWindow.IntegerOnly = n.IntegerOnly;
                }
            }

            if (imageArgIndex != -1)
            {
                method.Editor(imageArgIndex).ValueChanged += OnAxesEditorValueChanged;
            }
            // The button does nothing until this handler is attached here.
            m_buttonKernelEdit.Click += OnButtonKernelEditClick;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// This function will assess the image that the kernel is being used on
        /// and enforce the restring that a kernel cannot be used on 
        /// a multi-channel or frame image
        /// </summary>
        private void OnAxesEditorValueChanged(object sender, EventArgs e)
        {
            // The sender is the editor of the axes-provider argument.
            object imgValue = ((IArgumentEditor)sender).Value;
            if (imgValue is Jaltevio.Images.IImage)
            {
                Jaltevio.Geometry.AxisEnum currentImageAxes = (imgValue as Jaltevio.Images.IImage).Size.Axes;
                // T is masked out first, so X|Y and X|Y|T enable the control while X|Y|Z disables
                // it; values that are not images skip this check.
                if (!((currentImageAxes & ~Jaltevio.Geometry.AxisEnum.T) == (Jaltevio.Geometry.AxisEnum.X | Jaltevio.Geometry.AxisEnum.Y)))
                {
                    this.Enabled = false;
                    return;
                }
            }
            this.Enabled = (imgValue != null);
        }

        private void OnButtonKernelEditClick(object sender, EventArgs e)
        {
            // ShowDialog blocks until the dialog closes; the list is then rebuilt from the
            // dialog's combo so both hold the same names in the same order.
            m_kernelEditorWindow.ShowDialog();
            m_kernelEditorWindow.StartPosition = FormStartPosition.Manual;
            m_comboBoxKernelName.Items.Clear();
            for (int i = 0; i < m_kernelEditorWindow.GetKernelCombo().Items.Count; i++)
            {
                string kName = m_kernelEditorWindow.GetKernelCombo().GetItemText(m_kernelEditorWindow.GetKernelCombo().Items[i]);
                m_comboBoxKernelName.Items.Add(kName);
            }
            // Items.Clear left the index at -1, so a nonnegative index here fires
            // OnKernelNameSelectedIndexChanged, which raises ValueChanged once before the Value
            // assignment below raises it again.
            m_comboBoxKernelName.SelectedIndex = m_kernelEditorWindow.GetKernelCombo().SelectedIndex;
            if (m_comboBoxKernelName.SelectedIndex >= 0)
            {
                m_value = m_kernelEditorWindow.GetKernelFromName(m_comboBoxKernelName.Text);
            }
            else
            {
                m_value = null;
                m_kernelEditorWindow.CreateNewKernelView();
            }
            Value = m_kernelEditorWindow.GetKernelFromName(m_comboBoxKernelName.Text);
        }

        private void OnKernelNameSelectedIndexChanged(object sender, EventArgs e)
        {
            // Copying the index keeps the dialog on the same kernel as this list.
            m_kernelEditorWindow.GetKernelCombo().SelectedIndex = m_comboBoxKernelName.SelectedIndex;
            if (m_comboBoxKernelName.SelectedIndex >= 0)
            {
                m_value = m_kernelEditorWindow.GetKernelFromName(m_comboBoxKernelName.Text);
                m_kernelEditorWindow.ShowKernel(m_kernelEditorWindow.GetKernelFromName(m_comboBoxKernelName.Text));
            }
            else
            {
                m_value = null;
                // With no selection, the dialog is switched to a view for a new kernel.
                m_kernelEditorWindow.CreateNewKernelView();
            }
            if (m_valueChanged != null)
                m_valueChanged.Invoke(this, System.EventArgs.Empty);
        }

        #endregion

        public System.Windows.Forms.ComboBox GetKernelCombo()
        {
            return m_comboBoxKernelName;
        }
    }// END KERNELARGUMENTEDITOR
}
