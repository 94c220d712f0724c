/*
 * Collects optional settings for a new image: a name, a pixel numeric type and a 2D or 3D size.
 * Each setting has its own check box, and its property returns null while that box is cleared. The
 * check-box and radio handlers enable only the controls of checked options, and the name handler
 * flags a name already held by an open image. ShowDialog snapshots the controls through a
 * PropertyRestoreCollection before showing the form and clears it afterward. A static flag, set by
 * a trial 3D image in the constructor, decides whether 3D can be chosen.
 */
using Jaltevio.Geometry;
using Jaltevio.System;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Jaltevio.Images {
    /// <summary>
    /// 创建新影像对话框。
    /// </summary>
    public class NewImageOptionsDialog : Form {
        /// <summary>
        /// 影像名称。
        /// </summary>
        public string ImageName { get { return m_checkBoxName.Checked ? m_textBoxName.Text : null; } }

        /// <summary>
        /// 新影像的数据类型。
        /// </summary>
        public NumericTypeEnum? NumericType {
            // The cast runs only when the box is checked; the constructor gives the combo box its
            // enum type and a default of ntDouble, so a value is already selected.
            get { return m_checkBoxPixelDataType.Checked ? (NumericTypeEnum)m_comboBoxPixelDataType.SelectedValue : (NumericTypeEnum?)null; }
        }

        /// <summary>
        /// 影像大小。
        /// </summary>
        public ICoordinates ImageSize { get { return m_checkBoxSize.Checked ? GetImageSize() : null; } }

        /// <summary>
        /// 显示对话框。
        /// </summary>
        /// <param name="owner">将拥有模式对话框的顶级窗口。</param>
        /// <returns>模式对话框的返回值，为<see cref="DialogResult.OK"/>或<see cref="DialogResult.Cancel"/>。</returns>
        public new DialogResult ShowDialog(IWin32Window owner) {
            // The snapshot has to be taken before base.ShowDialog, since the user edits the
            // controls during it; afterward the collection is cleared, with true passed only for
            // an OK result.
            SaveState();
            DialogResult result = base.ShowDialog(owner);
            RestoreState(result == DialogResult.OK);
            return result;
        }

        /// <summary>
        /// 取消所有选项。
        /// </summary>
        public void UncheckAll() {
            // A CheckedChanged handler runs only where a box actually changes, and it then
            // disables the controls that depend on that box.
            m_checkBoxName.Checked = false;
            m_checkBoxPixelDataType.Checked = false;
            m_checkBoxSize.Checked = false;
        }

        /// <summary>
        /// Static, so once any instance's trial 3D image succeeds, every later dialog allows 3D;
        /// nothing sets it back to false.
        /// </summary>
        private static bool m_is3DAllowed; // 是否允许创建3D影像

        private ErrorProvider m_errorProvider = new ErrorProvider(); // 错误提示
        private PropertyRestoreCollection m_restoreCollection = new PropertyRestoreCollection(); // 属性恢复集合

        private CheckBox m_checkBoxPixelDataType; // 像素的数据类型
        private EnumComboBox m_comboBoxPixelDataType;
        private CheckBox m_checkBoxName; // 影像名称
        private TextBox m_textBoxName;
        private CheckBox m_checkBoxSize; // 影像大小
        private RadioButton m_radioButton2D;
        private RadioButton m_radioButton3D;
        private NumericUpDownEx m_numericUpDownX;
        private NumericUpDownEx m_numericUpDownY;
        private NumericUpDownEx m_numericUpDownZ;
        private TableLayoutPanel m_tableLayoutPanelSize;
        private Label m_labelTimes1;
        private Label m_labelTimes2;
        private Button m_buttonOK;
        private Button m_buttonCancel;
        private IContainer components = null;

        /// <summary>
        /// 初始化<see cref="NewImageOptionsDialog"/>类的新实例。
        /// </summary>
        public NewImageOptionsDialog() {
            InitializeComponent();
            // The unnamed type 0 (no numeric type) gets a null display string from this delegate, in
            // contrast to the localized text looked up for every other member.
            m_comboBoxPixelDataType.GetItemString = item => ((NumericTypeEnum)item) == 0 ? null : Library.LocalizedString(string.Format("{0}.{1}", typeof(NumericTypeEnum).FullName, item.ToString()));
            m_comboBoxPixelDataType.Type = typeof(NumericTypeEnum);
            m_comboBoxPixelDataType.SelectedValue = NumericTypeEnum.ntDouble;
            // The 1×1×1 XYZ image is built only as a probe: if its constructor throws, the
            // exception is swallowed and the flag keeps its previous value.
            try {
                Image image = new Image(new Coordinates(1, 1, 1, AxisEnum.XYZ));
                m_is3DAllowed = true;
            } catch { }
        }

        private void OnCheckBoxNameCheckedChanged( object sender, EventArgs e ) {
            m_textBoxName.Enabled = m_checkBoxName.Checked;
            CheckName();
        }

        private void OnTextBoxNameTextChanged( object sender, EventArgs e ) {
            CheckName();
        }

        private void OnCheckBoxPixelDataTypeCheckedChanged( object sender, EventArgs e ) {
            m_comboBoxPixelDataType.Enabled = m_checkBoxPixelDataType.Checked;
        }

        private void OnCheckBoxSizeCheckedChanged( object sender, EventArgs e ) {
            m_radioButton2D.Enabled = m_checkBoxSize.Checked;
            // 3D needs both the size option and a successful probe; the 2D button and the size
            // fields follow only the check box.
            m_radioButton3D.Enabled = m_checkBoxSize.Checked && m_is3DAllowed;
            m_tableLayoutPanelSize.Enabled = m_checkBoxSize.Checked;
        }

        private void OnRadioButtonCheckedChanged( object sender, EventArgs e ) {
            // Both radio buttons share this handler, so it reads m_radioButton3D rather than the
            // sender; the Z field and its label apply only to a 3D size.
            m_numericUpDownZ.Enabled = m_radioButton3D.Checked;
            m_labelTimes2.Enabled = m_radioButton3D.Checked;
        }

        private Coordinates GetImageSize() {
            // The designer limits each field to 1..100000000, so the int casts fit; with the
            // defaults, 2D yields 512×512 (XY) and 3D yields 512×512×32 (XYZ).
            return m_radioButton2D.Checked ?
                                new Coordinates( (int)m_numericUpDownX.Value, (int)m_numericUpDownY.Value, AxisEnum.XY ) :
                                new Coordinates( ( int )m_numericUpDownX.Value, ( int )m_numericUpDownY.Value, ( int )m_numericUpDownZ.Value, AxisEnum.XYZ );
        }

        private void CheckName() {
            // Without a scriptable application there are no images to compare, and any existing
            // error text is left as it is.
            if(Library.ScriptableApplication == null)
                return;
            if ( m_checkBoxName.Checked ) {
                foreach ( IImage image in Library.ScriptableApplication.Images ) {
                    // The first image whose localized name equals the text sets the error and
                    // stops the scan; string == compares case-sensitively.
                    if ( ExtendedPropertiesHelper.Name[ image ].LocalizedString == m_textBoxName.Text ) {
                        m_errorProvider.SetError( m_textBoxName, Library.LocalizedString( "NewImageOptionsDialog.Image Name already used" ) );
                        return;
                    }
                }
            }
            // Reached when the option is unchecked or no name matched; the empty string removes
            // the error.
            m_errorProvider.SetError( m_textBoxName, "" );
        }

        private void SaveState() {
            m_restoreCollection.Add( m_checkBoxName, "Checked" );
            m_restoreCollection.Add( m_textBoxName, "Text" );
            m_restoreCollection.Add( m_checkBoxPixelDataType, "Checked" );
            m_restoreCollection.Add( m_comboBoxPixelDataType, "SelectedValue" );
            m_restoreCollection.Add( m_checkBoxSize, "Checked" );
            m_restoreCollection.Add( m_radioButton2D, "Checked" );
            m_restoreCollection.Add( m_numericUpDownX, "Value" );
            m_restoreCollection.Add( m_numericUpDownY, "Value" );
            m_restoreCollection.Add( m_numericUpDownZ, "Value" );
        }

        private void RestoreState( bool cancelRestore ) {
            m_restoreCollection.Clear( cancelRestore );
        }

        #region 设计器支持代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为true；否则为false。</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(NewImageOptionsDialog));
            this.m_checkBoxPixelDataType = new global::System.Windows.Forms.CheckBox();
            this.m_comboBoxPixelDataType = new Jaltevio.System.EnumComboBox();
            this.m_checkBoxName = new global::System.Windows.Forms.CheckBox();
            this.m_textBoxName = new global::System.Windows.Forms.TextBox();
            this.m_checkBoxSize = new global::System.Windows.Forms.CheckBox();
            this.m_radioButton2D = new global::System.Windows.Forms.RadioButton();
            this.m_radioButton3D = new global::System.Windows.Forms.RadioButton();
            this.m_numericUpDownX = new global::System.Windows.Forms.NumericUpDownEx();
            this.m_numericUpDownY = new global::System.Windows.Forms.NumericUpDownEx();
            this.m_numericUpDownZ = new global::System.Windows.Forms.NumericUpDownEx();
            this.m_tableLayoutPanelSize = new global::System.Windows.Forms.TableLayoutPanel();
            this.m_labelTimes2 = new global::System.Windows.Forms.Label();
            this.m_labelTimes1 = new global::System.Windows.Forms.Label();
            this.m_buttonOK = new global::System.Windows.Forms.Button();
            this.m_buttonCancel = new global::System.Windows.Forms.Button();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownX)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownY)).BeginInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownZ)).BeginInit();
            this.m_tableLayoutPanelSize.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_checkBoxPixelDataType
            // 
            this.m_checkBoxPixelDataType.AccessibleDescription = null;
            this.m_checkBoxPixelDataType.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxPixelDataType, "m_checkBoxPixelDataType");
            this.m_checkBoxPixelDataType.BackgroundImage = null;
            this.m_checkBoxPixelDataType.Font = null;
            this.m_checkBoxPixelDataType.Name = "m_checkBoxPixelDataType";
            this.m_checkBoxPixelDataType.UseVisualStyleBackColor = true;
            this.m_checkBoxPixelDataType.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxPixelDataTypeCheckedChanged);
            // 
            // m_comboBoxPixelDataType
            // 
            this.m_comboBoxPixelDataType.AccessibleDescription = null;
            this.m_comboBoxPixelDataType.AccessibleName = null;
            resources.ApplyResources(this.m_comboBoxPixelDataType, "m_comboBoxPixelDataType");
            this.m_comboBoxPixelDataType.BackgroundImage = null;
            this.m_comboBoxPixelDataType.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxPixelDataType.Font = null;
            this.m_comboBoxPixelDataType.FormattingEnabled = true;
            this.m_comboBoxPixelDataType.Name = "m_comboBoxPixelDataType";
            // 
            // m_checkBoxName
            // 
            this.m_checkBoxName.AccessibleDescription = null;
            this.m_checkBoxName.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxName, "m_checkBoxName");
            this.m_checkBoxName.BackgroundImage = null;
            this.m_checkBoxName.Font = null;
            this.m_checkBoxName.Name = "m_checkBoxName";
            this.m_checkBoxName.UseVisualStyleBackColor = true;
            this.m_checkBoxName.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxNameCheckedChanged);
            // 
            // m_textBoxName
            // 
            this.m_textBoxName.AccessibleDescription = null;
            this.m_textBoxName.AccessibleName = null;
            resources.ApplyResources(this.m_textBoxName, "m_textBoxName");
            this.m_textBoxName.BackgroundImage = null;
            this.m_textBoxName.Font = null;
            this.m_textBoxName.Name = "m_textBoxName";
            this.m_textBoxName.TextChanged += new global::System.EventHandler(this.OnTextBoxNameTextChanged);
            // 
            // m_checkBoxSize
            // 
            this.m_checkBoxSize.AccessibleDescription = null;
            this.m_checkBoxSize.AccessibleName = null;
            resources.ApplyResources(this.m_checkBoxSize, "m_checkBoxSize");
            this.m_checkBoxSize.BackgroundImage = null;
            this.m_checkBoxSize.Font = null;
            this.m_checkBoxSize.Name = "m_checkBoxSize";
            this.m_checkBoxSize.UseVisualStyleBackColor = true;
            this.m_checkBoxSize.CheckedChanged += new global::System.EventHandler(this.OnCheckBoxSizeCheckedChanged);
            // 
            // m_radioButton2D
            // 
            this.m_radioButton2D.AccessibleDescription = null;
            this.m_radioButton2D.AccessibleName = null;
            resources.ApplyResources(this.m_radioButton2D, "m_radioButton2D");
            this.m_radioButton2D.BackgroundImage = null;
            this.m_radioButton2D.Checked = true;
            this.m_radioButton2D.Font = null;
            this.m_radioButton2D.Name = "m_radioButton2D";
            this.m_radioButton2D.TabStop = true;
            this.m_radioButton2D.UseVisualStyleBackColor = true;
            this.m_radioButton2D.CheckedChanged += new global::System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // m_radioButton3D
            // 
            this.m_radioButton3D.AccessibleDescription = null;
            this.m_radioButton3D.AccessibleName = null;
            resources.ApplyResources(this.m_radioButton3D, "m_radioButton3D");
            this.m_radioButton3D.BackgroundImage = null;
            this.m_radioButton3D.Font = null;
            this.m_radioButton3D.Name = "m_radioButton3D";
            this.m_radioButton3D.UseVisualStyleBackColor = true;
            this.m_radioButton3D.CheckedChanged += new global::System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // m_numericUpDownX
            // 
            this.m_numericUpDownX.AccessibleDescription = null;
            this.m_numericUpDownX.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownX, "m_numericUpDownX");
            this.m_numericUpDownX.Font = null;
            this.m_numericUpDownX.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.m_numericUpDownX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numericUpDownX.Name = "m_numericUpDownX";
            this.m_numericUpDownX.Value = new decimal(new int[] {
            512,
            0,
            0,
            0});
            // 
            // m_numericUpDownY
            // 
            this.m_numericUpDownY.AccessibleDescription = null;
            this.m_numericUpDownY.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownY, "m_numericUpDownY");
            this.m_numericUpDownY.Font = null;
            this.m_numericUpDownY.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.m_numericUpDownY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numericUpDownY.Name = "m_numericUpDownY";
            this.m_numericUpDownY.Value = new decimal(new int[] {
            512,
            0,
            0,
            0});
            // 
            // m_numericUpDownZ
            // 
            this.m_numericUpDownZ.AccessibleDescription = null;
            this.m_numericUpDownZ.AccessibleName = null;
            resources.ApplyResources(this.m_numericUpDownZ, "m_numericUpDownZ");
            this.m_numericUpDownZ.Font = null;
            this.m_numericUpDownZ.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.m_numericUpDownZ.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_numericUpDownZ.Name = "m_numericUpDownZ";
            this.m_numericUpDownZ.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            // 
            // m_tableLayoutPanelSize
            // 
            this.m_tableLayoutPanelSize.AccessibleDescription = null;
            this.m_tableLayoutPanelSize.AccessibleName = null;
            resources.ApplyResources(this.m_tableLayoutPanelSize, "m_tableLayoutPanelSize");
            this.m_tableLayoutPanelSize.BackgroundImage = null;
            this.m_tableLayoutPanelSize.Controls.Add(this.m_numericUpDownZ, 4, 0);
            this.m_tableLayoutPanelSize.Controls.Add(this.m_labelTimes2, 3, 0);
            this.m_tableLayoutPanelSize.Controls.Add(this.m_numericUpDownY, 2, 0);
            this.m_tableLayoutPanelSize.Controls.Add(this.m_numericUpDownX, 0, 0);
            this.m_tableLayoutPanelSize.Controls.Add(this.m_labelTimes1, 1, 0);
            this.m_tableLayoutPanelSize.Font = null;
            this.m_tableLayoutPanelSize.Name = "m_tableLayoutPanelSize";
            // 
            // m_labelTimes2
            // 
            this.m_labelTimes2.AccessibleDescription = null;
            this.m_labelTimes2.AccessibleName = null;
            resources.ApplyResources(this.m_labelTimes2, "m_labelTimes2");
            this.m_labelTimes2.Font = null;
            this.m_labelTimes2.Name = "m_labelTimes2";
            // 
            // m_labelTimes1
            // 
            this.m_labelTimes1.AccessibleDescription = null;
            this.m_labelTimes1.AccessibleName = null;
            resources.ApplyResources(this.m_labelTimes1, "m_labelTimes1");
            this.m_labelTimes1.Font = null;
            this.m_labelTimes1.Name = "m_labelTimes1";
            // 
            // m_buttonOK
            // 
            this.m_buttonOK.AccessibleDescription = null;
            this.m_buttonOK.AccessibleName = null;
            resources.ApplyResources(this.m_buttonOK, "m_buttonOK");
            this.m_buttonOK.BackgroundImage = null;
            this.m_buttonOK.DialogResult = global::System.Windows.Forms.DialogResult.OK;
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
            this.m_buttonCancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            this.m_buttonCancel.Font = null;
            this.m_buttonCancel.Name = "m_buttonCancel";
            this.m_buttonCancel.UseVisualStyleBackColor = true;
            // 
            // NewImageOptionsDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.m_buttonCancel;
            this.Controls.Add(this.m_buttonCancel);
            this.Controls.Add(this.m_buttonOK);
            this.Controls.Add(this.m_tableLayoutPanelSize);
            this.Controls.Add(this.m_radioButton3D);
            this.Controls.Add(this.m_radioButton2D);
            this.Controls.Add(this.m_checkBoxSize);
            this.Controls.Add(this.m_textBoxName);
            this.Controls.Add(this.m_checkBoxName);
            this.Controls.Add(this.m_comboBoxPixelDataType);
            this.Controls.Add(this.m_checkBoxPixelDataType);
            this.Font = null;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewImageOptionsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownX)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownY)).EndInit();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownZ)).EndInit();
            this.m_tableLayoutPanelSize.ResumeLayout(false);
            this.m_tableLayoutPanelSize.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
