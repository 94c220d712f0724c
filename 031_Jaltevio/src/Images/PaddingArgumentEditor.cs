/*
 * Edits a Padding argument with a drop-down of padding types and a fill-value box that is enabled
 * only for the constant type. A change in either control builds a new Padding and passes it
 * through the Value setter. The setter syncs the drop-down and raises ValueChanged through a weak
 * multicast delegate. SetMethod can tie the fill-value maximum to another argument's editor, named
 * by a PaddingAttribute, so the limit follows the range of the image chosen there.
 */
using Jaltevio.System;
using Jaltevio.System.Functions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Jaltevio.Images {
    /// <summary>
    /// 填充方法编辑器
    /// </summary>
    [Jaltevio.System.EditorAttribute( typeof( Padding ) )]
    public class PaddingArgumentEditor : UserControl, IArgumentEditor {
        /// <summary>
        /// 初始化<see cref="PaddingArgumentEditor"/>类的新实例。
        /// </summary>
        public PaddingArgumentEditor() {
            InitializeComponent();
            foreach ( object value in Enum.GetValues( typeof( PaddingTypeEnum ) ) ) {
                m_comboBox.Items.Add( new EnumArgumentEditor.Item( value ) );
            }
            // The last two enum members are dropped, so which types are offered depends on the
            // declaration order of PaddingTypeEnum.
            m_comboBox.Items.RemoveAt( m_comboBox.Items.Count - 1 );
            m_comboBox.Items.RemoveAt( m_comboBox.Items.Count - 1 );

            // Selecting the first item runs OnComboBoxSelectedIndexChanged, which gives m_value
            // its first Padding before any handler can subscribe.
            m_comboBox.SelectedIndex = 0;
        }
        #region IArgumentEditor 成员
        /// <summary>
        /// 值已发生变化的事件。
        /// </summary>
        public event EventHandler ValueChanged {
            add {
                // The delegate store is created on first subscription; a remove before any add
                // does nothing.
                if ( m_valueChanged == null )
                    m_valueChanged = new WeakMulticastDelegate();
                m_valueChanged.Add( value );
            }
            remove {
                if ( m_valueChanged != null )
                    m_valueChanged.Remove( value );
            }
        }

        /// <summary>
        /// 值。
        /// </summary>
        public object Value {
            get { return m_value; }
            set {
                // Both operands are typed object, so this is a reference comparison; a null is
                // ignored and the previous Padding is kept.
                if ( value == Value )
                    return;

                if ( value == null )
                    return;

                m_value = ( Padding )value;
                // Setting SelectedItem raises SelectedIndexChanged; the flag makes that handler
                // return at once instead of building another Padding and re-entering this setter.
                m_updatingComboBox = true;
                try {
                    m_comboBox.SelectedItem = EnumArgumentEditor.FindItem( m_value.PaddingType, m_comboBox );
                } finally {
                    m_updatingComboBox = false;
                }
                // The fill-value box is enabled only for the constant padding type.
                m_numericUpDown.Enabled = m_value.PaddingType == PaddingTypeEnum.ptConstant;
                if ( m_valueChanged != null ) {
                    m_valueChanged.Invoke( this, EventArgs.Empty );
                }
            }
        }

        /// <summary>
        /// 指定要编辑的函数及相关参数的索引。
        /// </summary>
        /// <param name="method">方法视图。</param>
        /// <param name="argIndex">参数的索引。</param>
        public void SetMethod(FunctionView.Method method, int argIndex) {
            int maxValueArgumentIndex = -1;
            object[] attributes = method.MethodInfo.GetCustomAttributes(typeof(PaddingAttribute), false);
            // If several attributes name this argument, the last one wins; -1 means no linked
            // argument, and nothing is subscribed.
            foreach (PaddingAttribute attribute in attributes) {
                if (attribute.ArgumentIndex == argIndex) {
                    maxValueArgumentIndex = attribute.MaxValueArgumentIndex;
                }
            }

            if (maxValueArgumentIndex != -1) {
                method.Editor(maxValueArgumentIndex).ValueChanged += OnMaxValueEditorValueChanged;
            }
        }
        #endregion
        private Padding m_value;
        private bool m_updatingComboBox;
        private WeakMulticastDelegate m_valueChanged;

        private ComboBox m_comboBox;
        private NumericUpDownEx m_numericUpDown;
        private IContainer components = null;

        private void OnMaxValueEditorValueChanged(object sender, EventArgs e) {
            object value = (sender as IArgumentEditor).Value;
            if (value is IImage) {
                RangeEstimator estimator = new DataTypeRangeEstimator();
                var intervals = estimator.GetRange(value as IImage);
                // The first interval's maximum becomes the fill-value limit, and the assignment is
                // skipped when the limit already matches.
                double max = intervals.Range[0].Maximum;
                if (max != (double)m_numericUpDown.Maximum) {
                    m_numericUpDown.Maximum = (decimal)max;
                }
            }

            // The whole editor is disabled while the linked argument has no value and enabled
            // again once it has one, image or not.
            Enabled = value != null;
        }

        private void OnComboBoxSelectedIndexChanged( object sender, EventArgs e ) {
            if ( m_updatingComboBox )
                return;
            PaddingTypeEnum type = (PaddingTypeEnum)((EnumArgumentEditor.Item)m_comboBox.SelectedItem).Value;
            // The number is read only for the constant type, so for other types a change in the
            // up-down box still produces a new Padding with no fill value.
            Value = type == PaddingTypeEnum.ptConstant ? new Padding( type, (double)m_numericUpDown.Value ) : new Padding( type );
        }

        private void OnNumericUpDownValueChanged( object sender, EventArgs e ) {
            // The combo handler ignores its arguments, so passing nulls just rebuilds the Padding
            // from both controls.
            OnComboBoxSelectedIndexChanged( null, null );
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
            this.m_comboBox = new global::System.Windows.Forms.ComboBox();
            this.m_numericUpDown = new global::System.Windows.Forms.NumericUpDownEx();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // m_comboBox
            // 
            this.m_comboBox.Anchor = ((global::System.Windows.Forms.AnchorStyles)(((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left)
                        | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboBox.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBox.FormattingEnabled = true;
            this.m_comboBox.Location = new global::System.Drawing.Point(0, 0);
            this.m_comboBox.Name = "m_comboBox";
            this.m_comboBox.Size = new global::System.Drawing.Size(104, 21);
            this.m_comboBox.TabIndex = 0;
            this.m_comboBox.SelectedIndexChanged += new global::System.EventHandler(this.OnComboBoxSelectedIndexChanged);
            // 
            // m_numericUpDown
            // 
            this.m_numericUpDown.Anchor = ((global::System.Windows.Forms.AnchorStyles)((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right)));
            this.m_numericUpDown.Enabled = false;
            this.m_numericUpDown.Location = new global::System.Drawing.Point(108, 1);
            this.m_numericUpDown.Name = "m_numericUpDown";
            this.m_numericUpDown.Size = new global::System.Drawing.Size(57, 20);
            this.m_numericUpDown.TabIndex = 1;
            this.m_numericUpDown.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownValueChanged);
            // 
            // PaddingArgumentEditor
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_numericUpDown);
            this.Controls.Add(this.m_comboBox);
            this.Name = "PaddingArgumentEditor";
            this.Size = new global::System.Drawing.Size(165, 23);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
