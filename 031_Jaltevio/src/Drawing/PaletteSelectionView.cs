/*
 * Lets the user choose the palette a viewable object uses, or leave it on its default. The current
 * palette is read from and written to the viewable through reflection on a public "Palette"
 * property; with no viewable, the combo box selection stands in for it. The parameterless
 * constructor chooses a palette collection and fills the combo box. The viewable constructor
 * subscribes to Invalidated, so UpdateControls resyncs the combo box, the preview and the radio
 * buttons whenever the viewable changes. SuspendUpdate detaches that subscription and attaches it
 * again. The buttons create a palette, attach a clone to the image, or delete the selected
 * palette.
 */
using System;

using System.Windows.Forms;

using Jaltevio.System;

using Jaltevio.Images;
using Jaltevio.Windows;

namespace Jaltevio.Drawing
{
    /// <summary>
    /// Provides a <see cref="UserControl"/> to modify a <see cref="Palette"/>.
    /// </summary>
    public partial class PaletteSelectionView : UserControl, ISuspendUpdate
    {
        #region [Fields]

        /// <summary>
        /// Null when the parameterless constructor is used alone; GetPalette and SetPalette then
        /// fall back to the combo box.
        /// </summary>
        IViewable m_viewable;
        /// <summary>
        /// Last non-null palette picked in the combo box, or the default; this is what checking the
        /// override radio button applies.
        /// </summary>
        IPalette m_palette;
        IPaletteCollection m_palettes;

        bool m_suspendUpdate = false;
        /// <summary>
        /// Raised while the combo box is rebound inside the PropertyRestore blocks, so
        /// OnComboBoxPaletteSelectedIndexChanged ignores selection changes caused by rebinding.
        /// </summary>
        bool m_skipSelection = false;

        /// <summary>
        /// Created on the first New click and reused afterwards.
        /// </summary>
        NewPaletteDialog m_newPaletteDialog;
        ToolTip m_toolTip;

        #endregion [Fields]
        #region [Properties]

        /// <summary>
        /// True detaches from Invalidated; false attaches again and runs UpdateControls to catch up
        /// on missed changes. The same-value check keeps the handler from being added twice.
        /// </summary>
        public bool SuspendUpdate
        {
            get { return m_suspendUpdate; }
            set
            {
                if (m_suspendUpdate == value)
                    return;

                m_suspendUpdate = value;

                if (m_suspendUpdate)
                {
                    if (m_viewable != null)
                        m_viewable.Invalidated -= OnViewableInvalidated;
                }
                else
                {
                    if (m_viewable != null)
                        m_viewable.Invalidated += OnViewableInvalidated;
                    UpdateControls();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the palette combo box group is visible.
        /// </summary>
        public bool PaletteComboBoxVisible
        {
            get { return !m_splitContainer.Panel1Collapsed; }
            set { m_splitContainer.Panel1Collapsed = !value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="IPaletteCollection"/> from which to choose a palette in the combobox.
        /// </summary>
        public IPaletteCollection Palettes
        {
            get { return m_palettes; }
            set
            {
                m_palettes = value;
                // Null hides the combo box group; the combo box is rebound to the new collection
                // only on the next UpdateControls.
                PaletteComboBoxVisible = m_palettes != null;
            }
        }

        #endregion [Properties]
        #region [Constructors]

        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteSelectionView"/> class.
        /// </summary>
        public PaletteSelectionView()
        {
            InitializeComponent();

            // m_viewable is still null here, so this resolves to the grey palette; the viewable
            // constructor computes it again.
            m_palette = DefaultPalette;

            PaletteComboBoxVisible = false;
            if (Library.Application != null)
            {
                IPaletteCollection[] collection = Library.Application.Get<IPaletteCollection>(true);
                if (collection != null && collection.Length > 0)
                {
                    PaletteComboBoxVisible = true;
                    // Only the first collection returned is used.
                    m_palettes = collection[0];
                }
            }
            if (m_palettes == null)
            {
                PaletteComboBoxVisible = true;
                // Fallback collection holding just the default palette.
                m_palettes = new PaletteCollection();
                m_palettes.Add(m_palette);
            }

            if (PaletteComboBoxVisible)
            {
                // Items with no Name show the localized "Object.Unnamed" text.
                m_comboBoxPalette.GetItemString = delegate(object item)
                {
                    LIString name = ExtendedPropertiesHelper.Name[item];
                    return name != null ? name.LocalizedString : Library.LocalizedString("Object.Unnamed");
                };
            }

            using (new PropertyRestore(this, "m_skipSelection", true))
            {
                // Assigning null first means the combo box is handed the collection anew rather
                // than the reference it already holds.
                m_comboBoxPalette.Enumerable = null;
                m_comboBoxPalette.Enumerable = m_palettes;
                // Selects the first item while m_skipSelection is up, so no palette is applied
                // during construction.
                if (m_comboBoxPalette.Items.Count > 0) m_comboBoxPalette.SelectedIndex = 0;
            }

            // Tooltips exist only while the pointer is over a button: created on enter, disposed
            // on leave.
            m_buttonNew.MouseEnter += OnButtonMouseEnter;
            m_buttonAttach.MouseEnter += OnButtonMouseEnter;
            m_buttonDelete.MouseEnter += OnButtonMouseEnter;
            m_buttonNew.MouseLeave += OnButtonNewMouseLeave;
            m_buttonAttach.MouseLeave += OnButtonNewMouseLeave;
            m_buttonDelete.MouseLeave += OnButtonNewMouseLeave;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PaletteSelectionView"/> class with the specified <see cref="IViewable"/>.
        /// </summary>
        public PaletteSelectionView(IViewable viewable) : this()
        {
            // The parameterless constructor has already built the collection and filled the combo
            // box.
            m_viewable = viewable;

            // Attach is shown only when the viewable is an IViewer whose Data is an Image.
            m_buttonAttach.Visible = m_viewable is IViewer && (m_viewable as IViewer).Data is Image;

            m_palette = DefaultPalette;

            // Runs before the CheckedChanged handler is attached, so setting the radio buttons
            // here applies no palette.
            UpdateControls();

            // Seeded before ValueChanged is subscribed, so the value is not written back to the
            // view.
            m_numericUpDownRefreshInterval.Value = m_paletteView.RefreshInterval;
            m_radioButtonOverrideDefault.CheckedChanged += OnRadioButtonOverrideDefaultCheckedChanged;
            m_numericUpDownRefreshInterval.ValueChanged += OnNumericUpDownRefreshIntervalValueChanged;

            m_viewable.Invalidated += OnViewableInvalidated;
        }

        #endregion [Constructors]
        #region [Events Handlers]

        /// <summary>
        /// Checked applies m_palette; unchecked passes null, meaning the viewable falls back to its
        /// default.
        /// </summary>
        private void OnRadioButtonOverrideDefaultCheckedChanged(object sender, global::System.EventArgs e)
        {
            SetPalette(m_radioButtonOverrideDefault.Checked ? m_palette : null);
            UpdateControlStates();
        }

        /// <summary>
        /// A null selection leaves m_palette unchanged but is still applied through SetPalette.
        /// </summary>
        private void OnComboBoxPaletteSelectedIndexChanged(object sender, global::System.EventArgs e)
        {
            if (m_skipSelection) return;

            IPalette palette = m_comboBoxPalette.SelectedValue as IPalette;
            if (palette != null)
                m_palette = palette;

            SetPalette(palette);
        }

        private void OnToolStripButtonNewClick(object sender, global::System.EventArgs e)
        {
            if (m_newPaletteDialog == null)
            {
                // Bound to the collection the combo box shows when the dialog is first created.
                m_newPaletteDialog = new NewPaletteDialog(m_comboBoxPalette.Enumerable as IPaletteCollection);
            }

            if (m_newPaletteDialog.ShowDialog(this) == DialogResult.OK)
            {
                // With no source, a new InterpolatedPalette(256) is made; otherwise the source is
                // cloned so the original stays unchanged.
                IPalette palette = m_newPaletteDialog.CopyFrom == null ? new InterpolatedPalette(256) : (m_newPaletteDialog.CopyFrom as ICloneable).Clone() as IPalette;
                ExtendedPropertiesHelper.Name[palette] = new LIString(m_newPaletteDialog.PaletteName, false);

                // Si la palette copie est en lecture seule, on la rend modifiable
                ExtendedPropertiesHelper.SetValue(palette, PaletteView.m_readOnlyPropertyName, false);

                (m_comboBoxPalette.Enumerable as IPaletteCollection).Add(palette);
                // Selecting the new palette raises SelectedIndexChanged, which applies it.
                m_comboBoxPalette.SelectedValue = palette;
            }
        }

        /// <summary>
        /// Attaches a clone, so later edits to the selected palette do not reach the image.
        /// </summary>
        private void OnToolStripButtonAttachClick(object sender, global::System.EventArgs e)
        {
            ((m_viewable as IViewer).Data as Image).Palette = (GetPalette() as ICloneable).Clone() as IPalette;
        }

        /// <summary>
        /// Only Yes deletes; No and Cancel do nothing. Afterwards the first remaining item is
        /// selected, or nothing if the list is empty.
        /// </summary>
        private void OnToolStripButtonDeleteClick(object sender, global::System.EventArgs e)
        {
            if (MessageBox.Show(Library.LocalizedString("PaletteSelectionView.Do you want to delete the current palette ?"), Jaltevio.System.Helper.AssemblyProduct, MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                (m_comboBoxPalette.Enumerable as IPaletteCollection).Remove(m_comboBoxPalette.SelectedValue as IPalette);
                m_comboBoxPalette.SelectedItem = m_comboBoxPalette.Items.Count > 0 ? m_comboBoxPalette.Items[0] : null;
            }
        }

        private void OnNumericUpDownRefreshIntervalValueChanged(object sender, global::System.EventArgs e)
        {
            m_paletteView.RefreshInterval = (int)m_numericUpDownRefreshInterval.Value;
        }

        private void OnButtonMouseEnter(object sender, global::System.EventArgs e)
        {
            ToolTipsEnabled = true;
        }

        private void OnButtonNewMouseLeave(object sender, global::System.EventArgs e)
        {
            ToolTipsEnabled = false;
        }

        private void OnViewableInvalidated(object sender, IInvalidateEventArgs e)
        {
            UpdateControls();
        }

        #endregion [Events Handlers]
        #region [Methods]

        /// <summary>
        /// Prefers the image's own palette. Failing that, it takes the first entry of
        /// Globals.Palettes whose Name key is "Palette.Grey"; it returns null if neither exists.
        /// </summary>
        private IPalette DefaultPalette
        {
            get
            {
                IPalette palette = null;

                // Palette d'une image
                if (m_viewable is IViewer && (m_viewable as IViewer).Data is Image)
                {
                    palette = ((m_viewable as IViewer).Data as Image).Palette;
                }

                // Palette d'échelle des gris
                if (palette == null)
                {
                    foreach (IPalette p in Globals.Palettes)
                    {
                        LIString n = ExtendedPropertiesHelper.Name[p];
                        if (n != null && n.Value == "Palette.Grey")
                        {
                            palette = p;
                            break;
                        }
                    }
                }

                return palette;
            }
        }

        /// <summary>
        /// Reflection lets any viewable type with a public instance "Palette" property work. A
        /// value that is not an IPalette gives null, and a missing property makes InvokeMember
        /// throw.
        /// </summary>
        private IPalette GetPalette()
        {
            if (m_viewable != null)
            {
                return m_viewable.GetType().InvokeMember("Palette", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.GetProperty, null, m_viewable, null) as IPalette;
            }
            else
            {
                return m_comboBoxPalette.SelectedValue as IPalette;
            }
        }

        private void SetPalette(IPalette palette)
        {
            // The early return stops re-entry: setting SelectedValue or the radio buttons raises
            // events that call back here with the same palette.
            if (palette == GetPalette())
                return;

            if (m_viewable != null)
            {
                m_viewable.GetType().InvokeMember("Palette", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.Instance | global::System.Reflection.BindingFlags.SetProperty, null, m_viewable, new object[] { palette });
            }

            // Null on the viewable means default, but the preview still shows the concrete
            // DefaultPalette.
            m_paletteView.Palette = palette != null ? palette : DefaultPalette;
            if (PaletteComboBoxVisible)
            {
                m_comboBoxPalette.SelectedValue = palette;
            }

            // Delete is disabled only when the read-only extended value is exactly boolean true; a
            // missing or false value leaves it enabled.
            m_buttonDelete.Enabled = !true.Equals(ExtendedPropertiesHelper.Value[palette, PaletteView.m_readOnlyPropertyName]);
        }

        private void UpdateControls()
        {
            if (m_viewable is IMultiBandImageViewer)
            {
                // A multi-band image in a color format hides the whole control; Tag keeps the
                // resulting visibility.
                this.Visible = !(((m_viewable as IMultiBandImageViewer).Data as IImage).Format is Images.Color.IColorFormat);
                Tag = Visible;
                m_paletteView.Bands = ColorBandEnum.Red | ColorBandEnum.Green | ColorBandEnum.Blue;
            }
            else if (m_viewable is IComplexImageViewer)
            {
                m_paletteView.Bands = ColorBandEnum.Red | ColorBandEnum.Green | ColorBandEnum.Blue;
            }
            else if (m_viewable is Images.ThreeD.ISurfaceMapViewer)
            {
                Images.ThreeD.ISurfaceMapViewer viewer = m_viewable as Images.ThreeD.ISurfaceMapViewer;
                bool v = true;
                // Surface maps disable the control when the texture is in a color format, or when
                // there is no texture and the data is in a color format.
                if (viewer.Texture != null && viewer.Texture.Format is Images.Color.IColorFormat) v = false;
                else if (viewer.Texture == null && (viewer.Data as IImage).Format is Images.Color.IColorFormat) v = false;
                this.Enabled = v;
            }

            using (new PropertyRestore(this, "m_skipSelection", true))
            {
                m_comboBoxPalette.Enumerable = null;
                m_comboBoxPalette.Enumerable = m_palettes;
            }

            // The viewable's palette, not m_palette, drives the combo box and the preview.
            IPalette palette = GetPalette();
            if (PaletteComboBoxVisible)
            {
                m_comboBoxPalette.SelectedValue = palette;
            }

            m_paletteView.Palette = palette != null ? palette : DefaultPalette;

            UpdateControlStates();
        }

        /// <summary>
        /// Use-default is checked exactly when the current palette is null. The label, combo box,
        /// preview and refresh interval controls are enabled only when it is not checked, and the
        /// button panel only when override is checked.
        /// </summary>
        private void UpdateControlStates()
        {
            m_radioButtonUseDefault.Checked = GetPalette() == null;
            m_radioButtonOverrideDefault.Checked = !m_radioButtonUseDefault.Checked;

            m_labelPalette.Enabled = !m_radioButtonUseDefault.Checked;
            m_comboBoxPalette.Enabled = m_labelPalette.Enabled;
            m_paletteView.Enabled = m_labelPalette.Enabled;
            m_labelRefreshInterval.Enabled = m_labelPalette.Enabled;
            m_numericUpDownRefreshInterval.Enabled = m_labelPalette.Enabled;
            m_toolStrip.Enabled = m_radioButtonOverrideDefault.Checked;
        }

        /// <summary>
        /// Write-only. It always disposes the previous tooltip first, so at most one exists; true
        /// builds a fresh one holding the three button texts.
        /// </summary>
        private bool ToolTipsEnabled
        {
            set
            {
                if (m_toolTip != null)
                {
                    m_toolTip.Dispose();
                    m_toolTip = null;
                }

                if (value)
                {
                    m_toolTip = new ToolTip();
                    m_toolTip.SetToolTip(m_buttonNew, Library.LocalizedString("Tooltip.PaletteSelectionView.Create a new palette"));
                    m_toolTip.SetToolTip(m_buttonAttach, Library.LocalizedString("Tooltip.PaletteSelectionView.Attach this palette to the image"));
                    m_toolTip.SetToolTip(m_buttonDelete, Library.LocalizedString("Tooltip.PaletteSelectionView.Delete this palette"));
                }
            }
        }

        #endregion [Methods]

        protected override void Dispose(bool disposing)
        {
            // Detaching lets the viewable's event stop holding a reference to this control.
            if (m_viewable != null)
                m_viewable.Invalidated -= OnViewableInvalidated;

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Only on Dispose: from the finalizer the palette view and its back buffer may be finalized already.
            if (disposing)
                m_paletteView.Dispose();

            base.Dispose(disposing);
        }
    }
}
