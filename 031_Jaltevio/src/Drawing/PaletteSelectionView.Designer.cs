using Jaltevio.System;

namespace Jaltevio.Drawing
{
    partial class PaletteSelectionView
    {
        /// <summary>
        ///  Variable nécessaire au concepteur.
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;

        #region Code généré par le Concepteur de composants
        /// <summary>
        ///  Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        ///  le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(PaletteSelectionView));
            this.m_splitContainer = new global::System.Windows.Forms.SplitContainer();
            this.m_comboBoxPalette = new Jaltevio.System.EnumerableComboBox();
            this.m_labelPalette = new global::System.Windows.Forms.Label();
            this.m_paletteView = new Jaltevio.Drawing.PaletteView();
            this.m_buttonDelete = new global::System.Windows.Forms.Button();
            this.m_buttonAttach = new global::System.Windows.Forms.Button();
            this.m_buttonNew = new global::System.Windows.Forms.Button();
            this.m_radioButtonOverrideDefault = new global::System.Windows.Forms.RadioButton();
            this.m_radioButtonUseDefault = new global::System.Windows.Forms.RadioButton();
            this.m_labelRefreshInterval = new global::System.Windows.Forms.Label();
            this.m_numericUpDownRefreshInterval = new global::System.Windows.Forms.NumericUpDownEx();
            this.m_toolStrip = new global::System.Windows.Forms.Panel();
            this.m_splitContainer.Panel1.SuspendLayout();
            this.m_splitContainer.Panel2.SuspendLayout();
            this.m_splitContainer.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownRefreshInterval)).BeginInit();
            this.m_toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_splitContainer
            // 
            resources.ApplyResources(this.m_splitContainer, "m_splitContainer");
            this.m_splitContainer.FixedPanel = global::System.Windows.Forms.FixedPanel.Panel1;
            this.m_splitContainer.Name = "m_splitContainer";
            // 
            // m_splitContainer.Panel1
            // 
            this.m_splitContainer.Panel1.Controls.Add(this.m_comboBoxPalette);
            this.m_splitContainer.Panel1.Controls.Add(this.m_labelPalette);
            // 
            // m_splitContainer.Panel2
            // 
            this.m_splitContainer.Panel2.Controls.Add(this.m_paletteView);
            this.m_splitContainer.TabStop = false;
            // 
            // m_comboBoxPalette
            // 
            this.m_comboBoxPalette.AutoPopulate = true;
            this.m_comboBoxPalette.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboBoxPalette.Enumerable = null;
            this.m_comboBoxPalette.FormattingEnabled = true;
            resources.ApplyResources(this.m_comboBoxPalette, "m_comboBoxPalette");
            this.m_comboBoxPalette.Name = "m_comboBoxPalette";
            this.m_comboBoxPalette.SelectedIndexChanged += new global::System.EventHandler(this.OnComboBoxPaletteSelectedIndexChanged);
            // 
            // m_labelPalette
            // 
            resources.ApplyResources(this.m_labelPalette, "m_labelPalette");
            this.m_labelPalette.Name = "m_labelPalette";
            // 
            // m_paletteView
            // 
            this.m_paletteView.AlphaIsOnTop = false;
            resources.ApplyResources(this.m_paletteView, "m_paletteView");
            this.m_paletteView.Bands = Jaltevio.Drawing.ColorBandEnum.AllBands;
            this.m_paletteView.Name = "m_paletteView";
            this.m_paletteView.Palette = null;
            this.m_paletteView.RampVisible = true;
            this.m_paletteView.RefreshInterval = 500;
            this.m_paletteView.VisibleBands = Jaltevio.Drawing.ColorBandEnum.AllBands;
            // 
            // m_buttonDelete
            // 
            resources.ApplyResources(this.m_buttonDelete, "m_buttonDelete");
            this.m_buttonDelete.Image = global::Jaltevio.Properties.Resources.Object_Delete;
            this.m_buttonDelete.Name = "m_buttonDelete";
            this.m_buttonDelete.UseVisualStyleBackColor = true;
            this.m_buttonDelete.Click += new global::System.EventHandler(this.OnToolStripButtonDeleteClick);
            // 
            // m_buttonAttach
            // 
            resources.ApplyResources(this.m_buttonAttach, "m_buttonAttach");
            this.m_buttonAttach.Image = global::Jaltevio.Properties.Resources.Paperclip;
            this.m_buttonAttach.Name = "m_buttonAttach";
            this.m_buttonAttach.UseVisualStyleBackColor = true;
            this.m_buttonAttach.Click += new global::System.EventHandler(this.OnToolStripButtonAttachClick);
            // 
            // m_buttonNew
            // 
            resources.ApplyResources(this.m_buttonNew, "m_buttonNew");
            this.m_buttonNew.Image = global::Jaltevio.Properties.Resources.Object_New;
            this.m_buttonNew.Name = "m_buttonNew";
            this.m_buttonNew.UseVisualStyleBackColor = true;
            this.m_buttonNew.Click += new global::System.EventHandler(this.OnToolStripButtonNewClick);
            // 
            // m_radioButtonOverrideDefault
            // 
            resources.ApplyResources(this.m_radioButtonOverrideDefault, "m_radioButtonOverrideDefault");
            this.m_radioButtonOverrideDefault.Name = "m_radioButtonOverrideDefault";
            this.m_radioButtonOverrideDefault.TabStop = true;
            this.m_radioButtonOverrideDefault.UseVisualStyleBackColor = true;
            // 
            // m_radioButtonUseDefault
            // 
            resources.ApplyResources(this.m_radioButtonUseDefault, "m_radioButtonUseDefault");
            this.m_radioButtonUseDefault.Name = "m_radioButtonUseDefault";
            this.m_radioButtonUseDefault.TabStop = true;
            this.m_radioButtonUseDefault.UseVisualStyleBackColor = true;
            // 
            // m_labelRefreshInterval
            // 
            resources.ApplyResources(this.m_labelRefreshInterval, "m_labelRefreshInterval");
            this.m_labelRefreshInterval.Name = "m_labelRefreshInterval";
            // 
            // m_numericUpDownRefreshInterval
            // 
            resources.ApplyResources(this.m_numericUpDownRefreshInterval, "m_numericUpDownRefreshInterval");
            this.m_numericUpDownRefreshInterval.Maximum = new decimal(new int[] {
            100000000,
            0,
            0,
            0});
            this.m_numericUpDownRefreshInterval.Name = "m_numericUpDownRefreshInterval";
            // 
            // m_toolStrip
            // 
            this.m_toolStrip.Controls.Add(this.m_buttonDelete);
            this.m_toolStrip.Controls.Add(this.m_buttonNew);
            this.m_toolStrip.Controls.Add(this.m_buttonAttach);
            resources.ApplyResources(this.m_toolStrip, "m_toolStrip");
            this.m_toolStrip.Name = "m_toolStrip";
            // 
            // PaletteSelectionView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_toolStrip);
            this.Controls.Add(this.m_splitContainer);
            this.Controls.Add(this.m_numericUpDownRefreshInterval);
            this.Controls.Add(this.m_labelRefreshInterval);
            this.Controls.Add(this.m_radioButtonOverrideDefault);
            this.Controls.Add(this.m_radioButtonUseDefault);
            this.Name = "PaletteSelectionView";
            this.m_splitContainer.Panel1.ResumeLayout(false);
            this.m_splitContainer.Panel1.PerformLayout();
            this.m_splitContainer.Panel2.ResumeLayout(false);
            this.m_splitContainer.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_numericUpDownRefreshInterval)).EndInit();
            this.m_toolStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private global::System.Windows.Forms.RadioButton m_radioButtonOverrideDefault;
        private global::System.Windows.Forms.RadioButton m_radioButtonUseDefault;
        private global::System.Windows.Forms.Label m_labelRefreshInterval;
        private global::System.Windows.Forms.NumericUpDownEx m_numericUpDownRefreshInterval;

        #region Générés

        PaletteView m_paletteView;
        global::System.Windows.Forms.SplitContainer m_splitContainer;
        EnumerableComboBox m_comboBoxPalette;
        global::System.Windows.Forms.Label m_labelPalette;
        global::System.Windows.Forms.Button m_buttonDelete;
        global::System.Windows.Forms.Button m_buttonAttach;
        global::System.Windows.Forms.Button m_buttonNew;
        global::System.Windows.Forms.Panel m_toolStrip;

        #endregion Générés.
    }
}
