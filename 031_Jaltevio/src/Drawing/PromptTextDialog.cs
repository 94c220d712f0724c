/*
 * A modal WinForms dialog that edits a text shape for a drawing tool: its string, alignment,
 * rotation angle, font, colour and auto-scale. Assigning DrawingTool hooks three of the tool's
 * events: the begin-text-drawing command, the edit-text command and its property changes. The
 * first two pick a shape, show the dialog and commit on OK or roll back on Cancel. While the
 * dialog is open, the text box, alignment and angle controls push their values live into the shape
 * being edited. Font, colour and auto-scale either come from the shape set's defaults, with no
 * per-shape property objects, or are attached to the shape as overrides. m_skipSet lets the
 * defaults be displayed without overwriting the override values the dialog remembers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Jaltevio.System;
using Jaltevio.Commands;
using Jaltevio.Windows;
using NumericUpDownEx = Jaltevio.Windows.NumericUpDownEx;
using Jaltevio.Geometry;
using Jaltevio.Geometry.TwoD;

namespace Jaltevio.Drawing
{
    using Math = global::System.Math;

    public class PromptTextDialog : Form
    {
        #region Public properties

        public IDrawingTool DrawingTool
        {
            get { return m_drawingTool; }
            // Unsubscribes from the old tool before subscribing to the new one, so handlers are
            // never attached twice; assigning null, as Dispose does, only detaches.
            set
            {
                if (m_drawingTool != null)
                {
                    m_drawingTool.PropertyChanged -= OnDrawingToolPropertyChanged;
                    m_drawingTool.Commands.BeginDrawing[DrawingModeEnum.dmText].Executed -= OnBeginDrawingTextExecuted;
                    m_drawingTool.Commands.EditText.Executing -= OnEditTextExecuting;
                }

                // The explicit cast means any IDrawingTool that is not a DrawingTool throws
                // InvalidCastException here; null passes through.
                m_drawingTool = (DrawingTool)value;

                if (m_drawingTool != null)
                {
                    m_drawingTool.PropertyChanged += OnDrawingToolPropertyChanged;
                    m_drawingTool.Commands.BeginDrawing[DrawingModeEnum.dmText].Executed += OnBeginDrawingTextExecuted;
                    m_drawingTool.Commands.EditText.Executing += OnEditTextExecuting;
                    // A new tool may have a different shape set, so the font, colour and
                    // auto-scale controls are refreshed from its defaults.
                    if (UseDefaultValues) { SetToDefaultValues(); }
                }
            }
        }

        public string TypedText
        {
            get { return m_textBox.Text; }
            private set { m_textBox.Text = value; }
        }

        public bool UseDefaultValues
        {
            get { return m_checkBoxUseDefaultValues.Checked; }
            // If Checked actually changes, CheckedChanged fires and
            // OnCheckBoxUseDefaultValuesCheckedChanged also runs, reloading either the defaults or
            // the remembered overrides.
            private set
            {
                m_checkBoxUseDefaultValues.Checked = value;
                foreach (Control control in m_nonDefaultControls) { control.Enabled = !value; }
            }
        }

        public bool TextAutoScale
        {
            get { return m_checkBoxAutoScale.Checked; }
            private set
            {
                m_checkBoxAutoScale.Checked = value;
                // While m_skipSet is on, defaults only seed m_autoScale when nothing is remembered
                // yet. Example: the override is true and the defaults load false; the box shows
                // false, but m_autoScale keeps true for when "use defaults" is unchecked.
                if (!m_skipSet || m_autoScale == null) { m_autoScale = value; }
            }
        }

        public Font TextFont
        {
            // The font dialog holds the authoritative font; the setter mirrors it into the sample
            // text box and the read-only font-name box.
            get { return m_fontDialog.Font; }
            private set
            {
                m_textBox.Font = value;
                m_textBoxFontName.Text = value.Name;
                m_fontDialog.Font = value;
                if (!m_skipSet || m_textFont == null) { m_textFont = value; }
            }
        }

        public Color TextColor
        {
            get { return m_fontDialog.Color; }
            private set
            {
                m_textBox.ForeColor = value;
                m_fontDialog.Color = value;
                if (!m_skipSet || m_textColor == null) { m_textColor = value; }
            }
        }

        public AlignmentEnum Alignment
        {
            // The combo box holds AlignmentExEnum values, and Enum.ToObject converts between the
            // two enums by underlying numeric value in both directions.
            get { return (AlignmentEnum)Enum.ToObject(typeof(AlignmentEnum), m_comboBoxAlignment.SelectedValue); }
            private set { m_comboBoxAlignment.SelectedValue = (AlignmentExEnum)Enum.ToObject(typeof(AlignmentExEnum), value); }
        }

        public decimal Angle
        {
            // Shown in degrees; every write to a shape converts it to radians.
            get { return m_numericUpDownRotationAngle.Value; }
            private set { m_numericUpDownRotationAngle.Value = value; }
        }

        #endregion

        #region Private fields

        /// <summary>
        /// May be null, in which case OwnerWindow falls back to the focused control.
        /// </summary>
        private IWin32Window m_owner;

        private DrawingTool m_drawingTool;

        /// <summary>
        /// Controls that are disabled while shape-set defaults are in use.
        /// </summary>
        private Control[] m_nonDefaultControls;
        /// <summary>
        /// The shape under edit; UpdateText sets it to null on commit.
        /// </summary>
        private IText m_currentText;
        /// <summary>
        /// Remembered override values; they are nullable so "nothing remembered yet" can be told
        /// apart from a real value.
        /// </summary>
        private bool? m_autoScale;
        private Font m_textFont;
        private Color? m_textColor;

        /// <summary>
        /// Snapshot taken before an edit is shown and refreshed by Apply; Cancel restores from it.
        /// m_savedAngle is in radians.
        /// </summary>
        private ITextProperties m_savedTextProperties;
        private IStandardProperties m_savedStandardProperties;
        private string m_savedText;
        private AlignmentEnum m_savedAlignment;
        private double m_savedAngle;

        private TextBox m_textBox;
        private CheckBox m_checkBoxAutoScale;
        private Button m_buttonFont;
        private Button m_buttonOK;
        private Label m_labelAlignment;
        private EnumComboBox m_comboBoxAlignment;
        private TextBox m_textBoxFontName;
        private SplitContainer m_splitContainer;
        private CheckBox m_checkBoxUseDefaultValues;
        private Button m_buttonSetAsDefault;
        private Button m_buttonCancel;
        private Button m_buttonApply;
        private Label m_labelRotationAngle;
        private NumericUpDownEx m_numericUpDownRotationAngle;
        private GroupBox m_groupBox;

        private FontDialog m_fontDialog = new FontDialog();
        /// <summary>
        /// SetToDefaultValues wraps its assignments in a PropertyRestore on this field with the
        /// value true.
        /// </summary>
        private bool m_skipSet = false;

        private IContainer components = null;

        #endregion

        #region Constructors

        public PromptTextDialog(IDrawingTool drawingTool, IWin32Window owner)
        {
            // Controls must exist before anything below touches them.
            InitializeComponent();

            m_fontDialog.ShowColor = true;
            m_fontDialog.ShowApply = true;
            // The font dialog's own Apply button previews the font and colour without closing that
            // dialog.
            m_fontDialog.Apply += new EventHandler(OnFontDialogApply);

            m_owner = owner;

            m_comboBoxAlignment.GetItemString =
                delegate(object item) { return ConversionHelper.EnumToSmartString(item); };

            m_comboBoxAlignment.Type = typeof(AlignmentExEnum);
            m_comboBoxAlignment.SelectedValue = AlignmentExEnum.aTopLeft;

            KeyPreview = true;

            // This array must be built before UseDefaultValues is set, because its setter iterates
            // it.
            m_nonDefaultControls = new Control[] { m_textBoxFontName, m_buttonFont, m_checkBoxAutoScale, m_buttonSetAsDefault };
            UseDefaultValues = true;

            // Assigned last so that SetToDefaultValues finds every control ready.
            this.DrawingTool = drawingTool;
        }

        public PromptTextDialog(IDrawingTool drawingTool)
         : this(drawingTool, null)
        {
        }

        #endregion

        #region Event handlers and delegates

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Puts the caret in the text box so the user can start typing at once.
            m_textBox.Focus();
        }

        void OnDrawingToolPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            // A different shape set can carry different defaults, so the displayed defaults are
            // reloaded when they are in use.
            if (e.PropertyName == "CurrentShapeSet")
            {
                if (UseDefaultValues) { SetToDefaultValues(); }
            }
        }

        void OnTextBoxTextChanged(object sender, EventArgs e)
        {
            // Each keystroke goes straight into the shape, so the drawing previews the text while
            // the dialog is open.
            m_currentText.String = TypedText;
        }

        void OnCheckBoxUseDefaultValuesCheckedChanged(object sender, EventArgs e)
        {
            UseDefaultValues = m_checkBoxUseDefaultValues.Checked;
            if (UseDefaultValues)
            {
                SetToDefaultValues();
            }
            else
            {
                // Leaving defaults mode brings back the override values remembered in the nullable
                // fields.
                TextFont = m_textFont;
                TextColor = m_textColor.Value;
                TextAutoScale = m_autoScale.Value;
            }
        }

        void OnComboBoxAlignmentSelectedValueChanged(object sender, EventArgs e)
        {
            // The null check matters because the selection can change with no edit active, for
            // example when the constructor selects aTopLeft.
            if (m_currentText != null) m_currentText.Alignment = Alignment;
        }

        void OnNumericUpDownRotationAngleValueChanged(object sender, EventArgs e)
        {
            // Converts degrees to radians, e.g. 90 gives π/2 ≈ 1.5708.
            if (m_currentText != null) m_currentText.Angle = (double)Angle * Math.PI / 180;
        }

        void OnButtonFontClick(object sender, EventArgs e)
        {
            // Cancelling the font dialog leaves the font and colour unchanged.
            if (m_fontDialog.ShowDialog() == DialogResult.OK)
            {
                TextFont = m_fontDialog.Font;
                TextColor = m_fontDialog.Color;
            }
        }

        void OnCheckBoxAutoScaleCheckedChanged(object sender, EventArgs e)
        {
            TextAutoScale = m_checkBoxAutoScale.Checked;
        }

        void OnButtonSetAsDefaultClick(object sender, EventArgs e)
        {
            // Writes into the shape set's own property objects, or into the global DefaultValues
            // objects when the set has none.
            ITextProperties defaultTextProperties = DefaultTextProperties;
            IStandardProperties defaultStandardProperties = DefaultStandardProperties;

            defaultTextProperties.Font = TextFont;
            defaultTextProperties.AutoScale = TextAutoScale;
            defaultStandardProperties.LineColor = TextColor;
        }

        void OnFontDialogApply(object sender, EventArgs e)
        {
            TextFont = m_fontDialog.Font;
            TextColor = m_fontDialog.Color;
        }

        void OnButtonApplyClick(object sender, EventArgs e)
        {
            // Apply is not a DialogResult button, so the dialog stays open. Re-snapshotting below
            // makes a later Cancel return to this applied state, not to the state when the dialog
            // opened.
            if (UseDefaultValues) { AssignDefaultProperties(m_currentText); }
            else { AssignOverriddenProperties(m_currentText); }

            m_savedText = m_currentText.String;
            m_savedAlignment = m_currentText.Alignment;
            m_savedAngle = m_currentText.Angle;

            m_savedTextProperties = GetClone(CurrentTextProperties);
            m_savedStandardProperties = GetClone(CurrentStandardProperties);
        }

        void OnBeginDrawingTextExecuted(object sender, IExecutionEventArgs e)
        {
            // With no shape set there is nothing to edit; the dialog is not shown and EndDrawing
            // is not executed.
            if (CurrentShapeSet == null) return;
            // The last shape of the set is taken as the one just started. The CurrentText setter
            // applies any overrides to it immediately.
            CurrentText = CurrentShapeSet[CurrentShapeSet.Count - 1] as IText;
            // Clearing the box raises TextChanged, which empties the new shape's string too.
            TypedText = "";

            StartPosition =  FormStartPosition.Manual;
            Location = DialogPosition;

            if (ShowDialog(OwnerWindow) == DialogResult.OK)
            {
                UpdateText();
            }
            else
            {
                // On Cancel the new shape is left with an empty string. EndDrawing runs in both
                // branches.
                m_currentText.String = "";
            }
            m_drawingTool.Commands.EndDrawing[DrawingModeEnum.dmText].Execute();
        }

        void OnEditTextExecuting(object sender, IExecutionEventArgs e)
        {
            // Only the first IText in the selection is edited; the break below skips the rest.
            for (int i = 0; i < m_drawingTool.Selection.Count; i++)
            {
                m_currentText = m_drawingTool.Selection[i] as IText;
                if (m_currentText != null)
                {
                    ITextProperties textProperties = CurrentTextProperties;
                    IStandardProperties standardProperties = CurrentStandardProperties;

                    // A shape with no text properties of its own is treated as using the defaults.
                    UseDefaultValues = textProperties == null;
                    TypedText = m_currentText.String;
                    Alignment = m_currentText.Alignment;
                    // Radians to degrees, e.g. π/4 becomes 45.
                    Angle = (decimal)(m_currentText.Angle * 180 / Math.PI);

                    StartPosition = FormStartPosition.Manual;
                    Location = DialogPosition;

                    if (textProperties != null)
                    {
                        TextFont = textProperties.Font;
                        TextColor = standardProperties.LineColor.Value;
                        TextAutoScale = textProperties.AutoScale.Value;
                    }

                    m_savedText = m_currentText.String;
                    m_savedAlignment = m_currentText.Alignment;
                    m_savedAngle = m_currentText.Angle;

                    // The snapshot is taken before ShowDialog, so live edits during the dialog
                    // cannot leak into it. A null clone marks a shape that had no properties of
                    // its own.
                    m_savedTextProperties = GetClone(CurrentTextProperties);
                    m_savedStandardProperties = GetClone(CurrentStandardProperties);

                    if (ShowDialog(OwnerWindow) == DialogResult.OK)
                    {
                        IText text = UpdateText();
                        // When the tool discards empty shapes, clearing the text on OK deletes the
                        // shape.
                        if (m_drawingTool.DiscardEmptyShapes && string.IsNullOrEmpty(text.String))
                        {
                            CurrentShapeSet.Remove(text);
                        }
                    }
                    else
                    {
                        m_currentText.String = m_savedText;
                        m_currentText.Alignment = m_savedAlignment;
                        m_currentText.Angle = m_savedAngle;
                        // Restores the shape's original state: either no own properties, or the
                        // saved clones reattached.
                        if (m_savedTextProperties == null)
                        {
                            AssignDefaultProperties(m_currentText);
                        }
                        else
                        {
                            AssignProperties(m_currentText, m_savedTextProperties);
                            AssignProperties(m_currentText, m_savedStandardProperties);
                        }
                    }
                    break;
                }
            }
        }

        #endregion

        #region Private delegates and computed properties

        private Point DialogPosition
        {
            get
            {
                // x is clamped so the dialog's right edge stays inside the working area. y is 30
                // px below the cursor if the dialog fits, otherwise above it with a 10 px gap.
                // Example: cursor y 900, height 200, bottom 1040 gives 900+30+200 = 1130 > 1040,
                // so y = 900−200−10 = 690.
                Rectangle workingArea = Screen.GetWorkingArea(OwnerWindow as Control);
                var x = Math.Min(Control.MousePosition.X, workingArea.Right - this.Width);

                var y = Control.MousePosition.Y + 30 + this.Height <= workingArea.Bottom
                    ? Control.MousePosition.Y + 30
                    : Control.MousePosition.Y - this.Height - 10;

                return new Point(x, y);
            }
        }

        private IWin32Window OwnerWindow 
        {
	        get 
            {
                // Without an explicit owner, the currently focused control becomes the dialog's
                // parent.
                if (m_owner != null) return m_owner;
                else return FocusWatcher.FocusControl;
	        }
        }

        private IText CurrentText
        {
            get { return m_currentText; }
            set
            {
                m_currentText = value;
                // A newly started shape gets the chosen overrides right away, so it is drawn in
                // the chosen font while typing.
                if (m_currentText != null && !UseDefaultValues)
                {
                    AssignOverriddenProperties(m_currentText);
                }
            }
        }

        private IShapeSet CurrentShapeSet
        {
            get { return m_drawingTool == null ? null : m_drawingTool.CurrentShapeSet; }
        }

        private T DefaultProperties<T>()
        {
            // Searches the shape set's own graphic-properties collection; this assumes the shape
            // set is an IDrawable.
            return (CurrentShapeSet as IDrawable).GraphicPropertiesCollection.Find<T>();
        }

        private ITextProperties DefaultTextProperties
        {
            get
            {
                ITextProperties textProperties = DefaultProperties<ITextProperties>();
                // Falls back to the global defaults when the shape set carries none.
                return textProperties != null ? textProperties : TextProperties.DefaultValues;
            }
        }

        private IStandardProperties DefaultStandardProperties
        {
            get 
            {
                IStandardProperties standardProperties = DefaultProperties<IStandardProperties>();
                return standardProperties != null ? standardProperties : StandardProperties.DefaultValues;
            }
        }

        private T GetProperties<T>(IText text) where T : class, IGraphicProperties
        {
            // Returns default(T) (null) when the text or its collection is missing; otherwise it
            // returns whatever Find gives.
            return text == null
                ? default(T)
                : text.GraphicPropertiesCollection == null
                    ? default(T)
                    : text.GraphicPropertiesCollection.Find<T>();
        }

        private ITextProperties GetTextProperties(IText text)
        {
            return GetProperties<ITextProperties>(text);
        }

        private IStandardProperties GetStandardProperties(IText text)
        {
            return GetProperties<IStandardProperties>(text);
        }

        private ITextProperties GetClone(ITextProperties textProperties)
        {
            // Null passes through as null, which Cancel in OnEditTextExecuting relies on.
            return textProperties == null ? null : (textProperties as ICloneable).Clone() as ITextProperties;
        }

        private IStandardProperties GetClone(IStandardProperties standardProperties)
        {
            return standardProperties == null ? null : (standardProperties as ICloneable).Clone() as IStandardProperties;
        }

        private ITextProperties CurrentTextProperties
        {
            get { return GetTextProperties(m_currentText); }
        }

        private IStandardProperties CurrentStandardProperties
        {
            get { return GetStandardProperties(m_currentText); }
        }

        #endregion

        #region Private methods

        private void SetToDefaultValues()
        {
            // Without a shape set the controls keep their current values.
            if (CurrentShapeSet == null) return;

            ITextProperties defaultTextProperties = DefaultTextProperties;
            IStandardProperties defaultStandardProperties = DefaultStandardProperties;

            // Only the controls show the defaults; m_skipSet keeps the remembered overrides from
            // being replaced.
            using (new PropertyRestore(this, "m_skipSet", true))
            {
                TextFont = defaultTextProperties.Font;
                TextColor = defaultStandardProperties.LineColor.Value;
                TextAutoScale = defaultTextProperties.AutoScale.Value;
            }
        }

        private void AssignProperties<T>(IText text, T newProperties) where T : class, IGraphicProperties
        {
            // Replaces the shape's existing entry of type T. Example: the shape holds A and B is
            // passed, so A is removed and B added. Passing the instance already held changes
            // nothing. A missing collection is created first.
            var oldProperties = GetProperties<T>(text);
            if (oldProperties == newProperties) return;

            if (oldProperties != null)
            {
                text.GraphicPropertiesCollection.Remove(oldProperties);
            }
            else if (text.GraphicPropertiesCollection == null)
            {
                text.GraphicPropertiesCollection = new GraphicPropertiesCollection();
            }

            text.GraphicPropertiesCollection.Add(newProperties);
        }

        private void AssignDefaultProperties(IText text)
        {
            // Defaults mode is represented by the shape having no text or standard properties of
            // its own, which is exactly what OnEditTextExecuting checks.
            using (new SuspendUpdateRestorer(m_drawingTool.Window as ISuspendUpdate))
            {
                ITextProperties textProperties = GetTextProperties(text);
                IStandardProperties standardProperties = GetStandardProperties(text);

                if (textProperties != null) { text.GraphicPropertiesCollection.Remove(textProperties); }
                if (standardProperties != null) { text.GraphicPropertiesCollection.Remove(standardProperties); }
            }
        }

        private void AssignOverriddenProperties(IText text)
        {
            using (new SuspendUpdateRestorer(m_drawingTool.Window as ISuspendUpdate))
            {
                // Starts from clones of the defaults, so any fields the dialog does not edit keep
                // their default values.
                ITextProperties textProperties = GetClone(DefaultTextProperties);
                IStandardProperties standardProperties = GetClone(DefaultStandardProperties);

                textProperties.Font = TextFont;
                textProperties.AutoScale = TextAutoScale;
                // The text colour is stored as the standard properties' line colour.
                standardProperties.LineColor = TextColor;

                AssignProperties(text, textProperties);
                AssignProperties(text, standardProperties);
            }
        }

        private IText UpdateText()
        {
            IText text = m_currentText;
            // Cleared first so the alignment and angle handlers, which check for null, stop
            // editing this shape once it is committed.
            m_currentText = null;

            text.String = TypedText;
            text.Alignment = Alignment;
            // Degrees to radians, the same conversion as the live angle handler.
            text.Angle = (double)Angle * Math.PI / 180;

            if (UseDefaultValues)
            {
                AssignDefaultProperties(text);
            }
            else
            {
                AssignOverriddenProperties(text);
            }

            return text;
        }

        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Detaching the tool removes this form's handlers from its events.
                this.DrawingTool = null;
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel carry DialogResult values, so clicking them ends ShowDialog with that
        /// result. Apply has no DialogResult and only runs its Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PromptTextDialog));
            this.m_splitContainer = new SplitContainer();
            this.m_textBox = new TextBox();
            this.m_numericUpDownRotationAngle = new NumericUpDownEx();
            this.m_labelRotationAngle = new Label();
            this.m_labelAlignment = new Label();
            this.m_comboBoxAlignment = new EnumComboBox();
            this.m_groupBox = new GroupBox();
            this.m_checkBoxUseDefaultValues = new CheckBox();
            this.m_buttonFont = new Button();
            this.m_buttonSetAsDefault = new Button();
            this.m_checkBoxAutoScale = new CheckBox();
            this.m_textBoxFontName = new TextBox();
            this.m_buttonOK = new Button();
            this.m_buttonCancel = new Button();
            this.m_buttonApply = new Button();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            ((ISupportInitialize)(this.m_numericUpDownRotationAngle)).BeginInit();
            this.m_groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_splitContainer
            // 
            this.m_splitContainer.AccessibleDescription = null;
            this.m_splitContainer.AccessibleName = null;
            resources.ApplyResources(this.m_splitContainer, "m_splitContainer");
            this.m_splitContainer.BackgroundImage = null;
            this.m_splitContainer.FixedPanel = FixedPanel.Panel1;
            this.m_splitContainer.Font = null;
            this.m_splitContainer.Name = "m_splitContainer";
            // 
            // m_splitContainer.Panel1
            // 
            this.m_splitContainer.Panel1.AccessibleDescription = null;
            this.m_splitContainer.Panel1.AccessibleName = null;
            resources.ApplyResources(this.m_splitContainer.Panel1, "m_splitContainer.Panel1");
            this.m_splitContainer.Panel1.BackgroundImage = null;
            this.m_splitContainer.Panel1.Controls.Add(this.m_textBox);
            this.m_splitContainer.Panel1.Font = null;
            // 
            // m_splitContainer.Panel2
            // 
            this.m_splitContainer.Panel2.AccessibleDescription = null;
            this.m_splitContainer.Panel2.AccessibleName = null;
            resources.ApplyResources(this.m_splitContainer.Panel2, "m_splitContainer.Panel2");
            this.m_splitContainer.Panel2.BackgroundImage = null;
            this.m_splitContainer.Panel2.Controls.Add(this.m_numericUpDownRotationAngle);
            this.m_splitContainer.Panel2.Controls.Add(this.m_labelRotationAngle);
            this.m_splitContainer.Panel2.Controls.Add(this.m_labelAlignment);
            this.m_splitContainer.Panel2.Controls.Add(this.m_comboBoxAlignment);
            this.m_splitContainer.Panel2.Controls.Add(this.m_groupBox);
            this.m_splitContainer.Panel2.Font = null;
            this.m_splitContainer.TabStop = false;
            // 
            // m_textBox
            // 
            this.m_textBox.AccessibleDescription = null;
            this.m_textBox.AccessibleName = null;
            resources.ApplyResources(this.m_textBox, "m_textBox");
            this.m_textBox.BackgroundImage = null;
            this.m_textBox.Font = null;
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.TextChanged += new EventHandler(this.OnTextBoxTextChanged);
            // 
            // m_numericUpDownRotationAngle
            // 
            this.m_numericUpDownRotationAngle.AccessibleDescription = null;
            this.m_numericUpDownRotationAngle.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownRotationAngle, "m_numericUpDownRotationAngle");
            this.m_numericUpDownRotationAngle.Font = null;
            this.m_numericUpDownRotationAngle.Maximum = new decimal(new int[] { 180, 0, 0, 0 });
            this.m_numericUpDownRotationAngle.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648 });
            this.m_numericUpDownRotationAngle.Name = "m_numericUpDownRotationAngle";
            this.m_numericUpDownRotationAngle.ValueChanged += new EventHandler(this.OnNumericUpDownRotationAngleValueChanged);
            // 
            // m_labelRotationAngle
            // 
            this.m_labelRotationAngle.AccessibleDescription = null;
            this.m_labelRotationAngle.AccessibleName = null;
            resources.ApplyResources(this.m_labelRotationAngle, "m_labelRotationAngle");
            this.m_labelRotationAngle.Font = null;
            this.m_labelRotationAngle.Name = "m_labelRotationAngle";
            // 
            // m_labelAlignment
            // 
            this.m_labelAlignment.AccessibleDescription = null;
            this.m_labelAlignment.AccessibleName = null;
            resources.ApplyResources(this.m_labelAlignment, "m_labelAlignment");
            this.m_labelAlignment.Font = null;
            this.m_labelAlignment.Name = "m_labelAlignment";
            // 
            // m_comboBoxAlignment
            // 
            this.m_comboBoxAlignment.AccessibleDescription = null;
            this.m_comboBoxAlignment.AccessibleName = null;
            resources.ApplyResources(this.m_comboBoxAlignment, "m_comboBoxAlignment");
            this.m_comboBoxAlignment.BackgroundImage = null;
            this.m_comboBoxAlignment.DropDownStyle = ComboBoxStyle.DropDownList;
            this.m_comboBoxAlignment.Font = null;
            this.m_comboBoxAlignment.Name = "m_comboBoxAlignment";
            this.m_comboBoxAlignment.Sorted = false;
            this.m_comboBoxAlignment.SelectedValueChanged += new EventHandler(this.OnComboBoxAlignmentSelectedValueChanged);
            // 
            // m_groupBox
            // 
            this.m_groupBox.AccessibleDescription = null;
            this.m_groupBox.AccessibleName = null;
            resources.ApplyResources(this.m_groupBox, "m_groupBox");
            this.m_groupBox.BackgroundImage = null;
            this.m_groupBox.Controls.Add(this.m_checkBoxUseDefaultValues);
            this.m_groupBox.Controls.Add(this.m_buttonFont);
            this.m_groupBox.Controls.Add(this.m_buttonSetAsDefault);
            this.m_groupBox.Controls.Add(this.m_checkBoxAutoScale);
            this.m_groupBox.Controls.Add(this.m_textBoxFontName);
            this.m_groupBox.Font = null;
            this.m_groupBox.Name = "m_groupBox";
            this.m_groupBox.TabStop = false;
            // 
            // m_checkBoxUseDefaultValues
            // 
            this.m_checkBoxUseDefaultValues.AccessibleDescription = null;
            this.m_checkBoxUseDefaultValues.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxUseDefaultValues, "m_checkBoxUseDefaultValues");
            this.m_checkBoxUseDefaultValues.BackgroundImage = null;
            this.m_checkBoxUseDefaultValues.Font = null;
            this.m_checkBoxUseDefaultValues.Name = "m_checkBoxUseDefaultValues";
            this.m_checkBoxUseDefaultValues.UseVisualStyleBackColor = true;
            this.m_checkBoxUseDefaultValues.CheckedChanged += new EventHandler(this.OnCheckBoxUseDefaultValuesCheckedChanged);
            // 
            // m_buttonFont
            // 
            this.m_buttonFont.AccessibleDescription = null;
            this.m_buttonFont.AccessibleName = null;
            resources.ApplyResources(this.m_buttonFont, "m_buttonFont");
            this.m_buttonFont.BackgroundImage = null;
            this.m_buttonFont.Font = null;
            this.m_buttonFont.Name = "m_buttonFont";
            this.m_buttonFont.UseVisualStyleBackColor = true;
            this.m_buttonFont.Click += new EventHandler(this.OnButtonFontClick);
            // 
            // m_buttonSetAsDefault
            // 
            this.m_buttonSetAsDefault.AccessibleDescription = null;
            this.m_buttonSetAsDefault.AccessibleName = null;
            resources.ApplyResources(this.m_buttonSetAsDefault, "m_buttonSetAsDefault");
            this.m_buttonSetAsDefault.BackgroundImage = null;
            this.m_buttonSetAsDefault.Font = null;
            this.m_buttonSetAsDefault.Name = "m_buttonSetAsDefault";
            this.m_buttonSetAsDefault.UseVisualStyleBackColor = true;
            this.m_buttonSetAsDefault.Click += new EventHandler(this.OnButtonSetAsDefaultClick);
            // 
            // m_checkBoxAutoScale
            // 
            this.m_checkBoxAutoScale.AccessibleDescription = null;
            this.m_checkBoxAutoScale.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxAutoScale, "m_checkBoxAutoScale");
            this.m_checkBoxAutoScale.BackgroundImage = null;
            this.m_checkBoxAutoScale.Font = null;
            this.m_checkBoxAutoScale.Name = "m_checkBoxAutoScale";
            this.m_checkBoxAutoScale.UseVisualStyleBackColor = true;
            this.m_checkBoxAutoScale.CheckedChanged += new EventHandler(this.OnCheckBoxAutoScaleCheckedChanged);
            // 
            // m_textBoxFontName
            // 
            this.m_textBoxFontName.AccessibleDescription = null;
            this.m_textBoxFontName.AccessibleName = null;
            resources.ApplyResources(this.m_textBoxFontName, "m_textBoxFontName");
            this.m_textBoxFontName.BackgroundImage = null;
            this.m_textBoxFontName.Font = null;
            this.m_textBoxFontName.Name = "m_textBoxFontName";
            this.m_textBoxFontName.ReadOnly = true;
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.AccessibleDescription = null;
            this.m_buttonOK.AccessibleName = null;
            resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
            this.m_buttonOK.BackgroundImage = null;
            this.m_buttonOK.DialogResult = DialogResult.OK;
            this.m_buttonOK.Font = null;
            this.m_buttonOK.Name = "m_buttonOK";
            this.m_buttonOK.UseVisualStyleBackColor = true;
            // 
            // m_buttonCancel
            // 
            this.m_buttonCancel.AccessibleDescription = null;
            this.m_buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.m_buttonCancel, "m_buttonCancel");
            this.m_buttonCancel.BackgroundImage = null;
            this.m_buttonCancel.DialogResult = DialogResult.Cancel;
            this.m_buttonCancel.Font = null;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // m_buttonApply
            // 
            this.m_buttonApply.AccessibleDescription = null;
            this.m_buttonApply.AccessibleName = null;
            resources.ApplyResources(this.m_buttonApply, "m_buttonApply");
            this.m_buttonApply.BackgroundImage = null;
            this.m_buttonApply.Font = null;
            this.m_buttonApply.Name = "m_buttonApply";
            this.m_buttonApply.UseVisualStyleBackColor = true;
            this.m_buttonApply.Click += new EventHandler(this.OnButtonApplyClick);
            // 
            // PromptTextDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_buttonApply);
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_splitContainer);
            this.Controls.Add(this.m_buttonOK);
            this.Font = null;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = null;
            this.Name = "PromptTextDialog";
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel1.PerformLayout();
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.Panel2.PerformLayout();
            this.m_splitContainer.ResumeLayout(false);
            ((ISupportInitialize)(this.m_numericUpDownRotationAngle)).EndInit();
            this.m_groupBox.ResumeLayout(false);
            this.m_groupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
