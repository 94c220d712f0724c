/*
 * Edits the color and intensity of an image view's light. Button and numeric edits are pushed into
 * the light, and the light's PropertyChanged event refreshes the controls when it changes
 * elsewhere.
 */
using Jaltevio.System;
using Jaltevio.Windows;
using System;
using System.Windows.Forms;

namespace Jaltevio.Images.ThreeD
{
    /// <summary>
    /// The view of a light.
    /// </summary>
    public class LightView : UserControl
    {
        /// <summary>
        /// The handlers read and write this light, so they rely on the constructor that takes an
        /// image view having set it.
        /// </summary>
        ILight m_light;
        Label m_labelColor;
        Label m_labelIntensity;
        Button m_buttonColor;
        AutoDecimalPlacesNumericUpDown m_numericUpDownIntensity;
        ColorDialog m_colorDialog;

        /// <summary>
        /// Instantiates a LightView.
        /// </summary>
        public LightView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Instantiates a LightView.
        /// </summary>
        /// <param name="imageView">
        /// the image view
        /// </param>
        public LightView(IImageView imageView)
            : this()
        {
            m_light = imageView.Light;
            (m_light as IPropertyChangeEvents).PropertyChanged += OnLightPropertyChanged;
            m_buttonColor.BackColor = m_light.Color;
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum and
            // Maximum; the designer code sets Maximum to 1.
            m_numericUpDownIntensity.Value = (decimal)m_light.Intensity;
        }

        void OnButtonColorClick(object sender, EventArgs e)
        {
            // The dialog opens on the current color, and only OK writes the new pick back to the
            // light.
            m_colorDialog.Color = m_light.Color;
            if (m_colorDialog.ShowDialog(this) == DialogResult.OK)
            {
                m_light.Color = m_colorDialog.Color;
            }
        }

        void OnNumericUpDownIntensityValueChanged(object sender, EventArgs e)
        {
            m_light.Intensity = (double)m_numericUpDownIntensity.Value;
        }

        void OnLightPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Color")
                m_buttonColor.BackColor = m_light.Color;
            else if (e.PropertyName == "Intensity")
                m_numericUpDownIntensity.Value = (decimal)m_light.Intensity;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private global::System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(LightView));
            this.m_labelColor = new global::System.Windows.Forms.Label();
            this.m_labelIntensity = new global::System.Windows.Forms.Label();
            this.m_buttonColor = new global::System.Windows.Forms.Button();
            this.m_numericUpDownIntensity = new Jaltevio.System.AutoDecimalPlacesNumericUpDown();
            this.m_colorDialog = new global::System.Windows.Forms.ColorDialog();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownIntensity)).BeginInit();
            this.SuspendLayout();
            // 
            // m_labelColor
            // 
            resources.ApplyResources(this.m_labelColor, "m_labelColor");
            this.m_labelColor.Name = "m_labelColor";
            // 
            // m_labelIntensity
            // 
            resources.ApplyResources(this.m_labelIntensity, "m_labelIntensity");
            this.m_labelIntensity.Name = "m_labelIntensity";
            // 
            // m_buttonColor
            // 
            resources.ApplyResources(this.m_buttonColor, "m_buttonColor");
            this.m_buttonColor.Name = "m_buttonColor";
            this.m_buttonColor.UseVisualStyleBackColor = true;
            this.m_buttonColor.Click += new global::System.EventHandler(this.OnButtonColorClick);
            // 
            // m_numericUpDownIntensity
            // 
            this.m_numericUpDownIntensity.DecimalPlaces = 1;
            ((global::System.Windows.Forms.NumericUpDown)this.m_numericUpDownIntensity).Increment = new decimal(new int[] {
            1,
                0,
                0,
                65536});
            this.m_numericUpDownIntensity.IntegralIncrement = 1;
            resources.ApplyResources(this.m_numericUpDownIntensity, "m_numericUpDownIntensity");
            this.m_numericUpDownIntensity.MaxDecimalPlaces = -1;
            this.m_numericUpDownIntensity.Maximum = new decimal(new int[] {
            1,
                0,
                0,
                0});
            this.m_numericUpDownIntensity.MinDecimalPlaces = 1;
            this.m_numericUpDownIntensity.Name = "m_numericUpDownIntensity";
            this.m_numericUpDownIntensity.Value = new decimal(new int[] {
            1,
                0,
                0,
                0});
            this.m_numericUpDownIntensity.ValueChanged += new global::System.EventHandler(this.OnNumericUpDownIntensityValueChanged);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_numericUpDownIntensity);
            this.Controls.Add(this.m_buttonColor);
            this.Controls.Add(this.m_labelIntensity);
            this.Controls.Add(this.m_labelColor);
            this.Name = "LightView";
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownIntensity)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
