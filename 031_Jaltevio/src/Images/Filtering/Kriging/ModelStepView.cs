/*
 * Lets the user pick, create, import, export or delete a kriging model and keeps the selected
 * model in step with the variogram step view. A combo box selection passes through a compatibility
 * check into the Model property, which routes to SetModel; SetModel rewires the model's change
 * events and hands the model to the function list and parameter editors. Changes from the
 * variogram view, the kernel size, the model itself or the sill auto-fit switch end in FitModel,
 * and the m_skipEvent flag stops fits from re-entering while properties are rewritten. Creating a
 * model turns the combo box into a name field until Return, Escape or loss of focus settles it.
 * FilterStepView must be assigned before a model is created, and Models before one is added or
 * deleted.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Jaltevio.Geometry;
using Jaltevio.IO;
using Jaltevio.System;
using Jaltevio.System.Collections.Generic;
using Jaltevio.System.Serialization.Xml;

namespace Jaltevio.Images.Filtering.Kriging
{
	/// <summary>
	/// Step view to configure a <see cref="Model"/>.
	/// </summary>
	public class ModelStepView : UserControl, IPropertyChangeEvents
	{
		/// <summary>
		/// Initializes a new instance of the ModelStepView class.
		/// </summary>
		public ModelStepView(VariogramStepView variogramStepView)
		{
			InitializeComponent();
			// Set after InitializeComponent, so it replaces the toolbar location applied from the
			// resources.
			m_toolbarModel.Location = new global::System.Drawing.Point(222, 5);
			
			// Picks the writer used by Export: only an exact Jaltevio.IO.Writer instance
			// qualifies, not a subclass, and if several match, the last one wins; with none,
			// Export stays disabled.
			foreach (IWriter writer in Jaltevio.IO.Globals.Writers)
			{
				if (writer.GetType() == typeof(Jaltevio.IO.Writer))
				{
					m_modelWriter = writer;
				}
			}

			m_toolStripButtonNew.ToolTipText = Library.LocalizedString("Tooltip.ModelStepView.Create a new model");
			m_toolStripButtonDelete.ToolTipText = Library.LocalizedString("Tooltip.ModelStepView.Delete this model");
			m_toolStripButtonImport.ToolTipText = Library.LocalizedString("Tooltip.ModelStepView.Import an existing model");
			m_toolStripButtonExport.ToolTipText = Library.LocalizedString("Tooltip.ModelStepView.Export this model to a file");

			m_variogramStepView = variogramStepView;
			// These three subscriptions drive all refitting and editor refreshes.
			m_variogramStepView.PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnVariogramStepViewPropertyChanged);
			m_functionCollectionEditorView.PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnFunctionCollectionEditorViewPropertyChanged);
			m_functionParametersEditorView.PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnFunctionParametersEditorViewPropertyChanged);

			// A 10 ms timer defers automatic function filling until after the handler that
			// accepted a new model returns; OnTimerTick switches it off on its first tick.
			m_timer.Interval = 10;
			m_timer.Tick += new EventHandler(OnTimerTick);

			// Takes the first progress dialog the application returns, or null; only its title is
			// ever set, in ValidateNewModel.
			ProgressDialog[] progressDialogs = Library.Application.Get<ProgressDialog>(true);
			m_progressDialog = (progressDialogs != null && progressDialogs.Length > 0 ? progressDialogs[0] : null);

			//warning, Enabled is overridden!
			Enabled = false;
		}

		#region Events
		/// <summary>
		/// See <see cref="IPropertyChangeEvents.PropertyChanging"/>.
		/// </summary>
		public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
		{
			add
			{
				// The store is created on first subscription, so it stays null until something
				// subscribes; removing before any add does nothing.
				if (m_propertyChanging == null) m_propertyChanging = new WeakMulticastDelegate();
				m_propertyChanging.Add(value);
			}
			remove
			{
				if (m_propertyChanging != null) m_propertyChanging.Remove(value);
			}
		}

		/// <summary>
		/// See <see cref="IPropertyChangeEvents.PropertyChanged"/>.
		/// </summary>
		public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (m_propertyChanged == null) m_propertyChanged = new WeakMulticastDelegate();
				m_propertyChanged.Add(value);
			}
			remove
			{
				if (m_propertyChanged != null) m_propertyChanged.Remove(value);
			}
		}
		#endregion

		/// <summary>
		/// With these defaults, auto-fill is enabled and is passed at most 10 functions, a 0.1
		/// minimum error variation and no sinus cardinal functions.
		/// </summary>
		private bool m_modelAutoFill = true;
		private int m_modelAutoFillMaximumFunctionCount = 10;
		private double m_modelAutoFillMinimumErrorVariation = 0.1;
		private bool m_includeSinusCardinal = false;

		#region Properties
		/// <summary>
		/// See <see cref="Control.Enabled"/>.
		/// </summary>
		public new bool Enabled
		{
			get { return base.Enabled; }
			set
			{
				// Unchanged values are skipped. Because this hides rather than overrides
				// Control.Enabled, setting Enabled through a Control reference bypasses this
				// setter.
				if (value == Enabled) return;

				base.Enabled = value;

				// Only the model picker is toggled here; SetModel enables the two editor views
				// according to whether a model is set.
				m_toolbarModel.Enabled = value;
				m_comboBoxModel.Enabled = value;
				m_labelModel.Enabled = value;
			}
		}

		/// <summary>
		/// Defines whether the functions a newly created model should be automatically populated to fit the computed variograms
		/// </summary>
		[Description("Defines whether the functions a newly created model should be automatically populated to fit the computed variograms")]
		public bool ModelAutoFill
		{
			get
			{
				return m_modelAutoFill;
			}
			set
			{
				// The helper is given the backing field's name as a string, so renaming the field
				// means updating the string too.
				PropertyChangeEventsHelper.Assign(this, "ModelAutoFill", "m_modelAutoFill", value, m_propertyChanging, m_propertyChanged);
			}
		}

		/// <summary>
		/// Defines the maximum number of functions to insert the model when <see cref="ModelAutoFill"/> is activated
		/// </summary>
		[Description("Defines the maximum number of functions to insert the model when ModelAutoFill is activated")]
		public int ModelAutoFillMaximumFunctionCount
		{
			get
			{
				return m_modelAutoFillMaximumFunctionCount;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "ModelAutoFillMaximumFunctionCount", "m_modelAutoFillMaximumFunctionCount", value, m_propertyChanging, m_propertyChanged);
			}
		}

		/// <summary>
		/// Defines the minimum error variation below which the automatic model filling stops (when ModelAutoFill is activated)
		/// </summary>
		[Description("Defines the minimum error variation below which the automatic model filling stops (when ModelAutoFill is activated)")]
		public double ModelAutoFillMinimumErrorVariation
		{
			get
			{
				return m_modelAutoFillMinimumErrorVariation;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "ModelAutoFillMinimumErrorVariation", "m_modelAutoFillMinimumErrorVariation", value, m_propertyChanging, m_propertyChanged);
			}
		}

		/// <summary>
		/// See SillAutoFitLocked.
		/// </summary>
		public bool SillAutoFitLocked
		{
			get
			{
				return m_functionParametersEditorView.SillAutoFitLocked;
			}
			set
			{
				m_functionParametersEditorView.SillAutoFitLocked = value;
			}
		}

		/// <summary>
		/// Defines whether to include Sinus Cardinal functions when ModelAutoFill is activated
		/// </summary>
		[Description("Defines whether to include Sinus Cardinal functions when ModelAutoFill is activated")]
		public bool IncludeSinusCardinal
		{
			get
			{
				return m_includeSinusCardinal;
			}
			set
			{
				PropertyChangeEventsHelper.Assign(this, "IncludeSinusCardinal", "m_includeSinusCardinal", value, m_propertyChanging, m_propertyChanged);
			}
		}

		/// <summary>
		/// See <see cref="Model"/>.
		/// </summary>
		public IModel Model
		{
			get
			{
				return m_model;
			}
			set
			{
				// Names the SetModel method instead of a field; SetModel is where the old model's
				// handler is detached and the new model attached and fitted.
				PropertyChangeEventsHelper.Assign(this, "Model", "SetModel", value, m_propertyChanging, m_propertyChanged);
			}
		}

		/// <summary>
		/// See <see cref="Models"/>.
		/// </summary>
		public StrongCollection<IModel> Models
		{
			set
			{
				// Write-only. The collection is kept for add and remove and becomes the combo
				// box's item source; the view is enabled only when both models and variograms
				// exist.
				m_models = value;
				m_comboBoxModel.Enumerable = value;
				Enabled = (m_models != null) && (m_variogramStepView.Variograms != null);
			}
		}

		/// <summary>
		/// Defines the variogram to edit.
		/// </summary>
		public int SelectedVariogram
		{
			get
			{
				return m_selectedVariogram;
			}
			set
			{
				// A new index refreshes the parameters editor only when a model is set, and it
				// must be valid for the variogram view's Ranges.
				if (value == m_selectedVariogram) return;
				SetSelectedVariogram(value);
			}
		}
		private int m_selectedVariogram = 0;
		#endregion

		#region Methods
		
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Acts only while the combo box is in DropDown style, which the code sets only while a
			// new model's name is being typed.
			if (msg.Msg == WM_KEYDOWN || msg.Msg == WM_SYSKEYDOWN)
			{
				if (m_comboBoxModel.DropDownStyle == ComboBoxStyle.DropDown)
				{
					switch (keyData)
					{
						case Keys.Return:
							// Return commits or reverts the pending name just as losing focus
							// would; returning true keeps the key from the combo box.
							ValidateNewModel();
							return true;
						case Keys.Escape:
							// Escape drops the pending model. The focus handler is detached first
							// so a later focus loss cannot run ValidateNewModel; then the earlier
							// selection and a clear error state return.
							m_comboBoxModel.LostFocus -= OnComboBoxModelLostFocus;
							m_comboBoxModel.DropDownStyle = ComboBoxStyle.DropDownList;
							m_comboBoxModel.SelectedValue = m_initialSelection;
							m_errorProvider.SetError(m_comboBoxModel, "");
							return true;
					}
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
		#endregion

		internal FilterStepView FilterStepView
		{
			set
			{
				// Subscribes to the kernel size's own change events so later X or Y edits reach
				// the current model.
				m_filterStepView = value;
				(m_filterStepView.KernelSize as IPropertyChangeEvents).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnKernelSizePropertyChanged);
			}
		}

		#region Events
		private void OnTimerTick(object sender, EventArgs e)
		{
			try
			{
				// Switched off before filling, so filling runs once per accepted model even if it
				// takes longer than the interval.
				m_timer.Enabled = false;
				m_newModel.AutoFillFunctions(m_variogramStepView.Variograms, m_variogramStepView.Counts, m_variogramStepView.Directions, m_modelAutoFillMaximumFunctionCount, m_modelAutoFillMinimumErrorVariation, m_includeSinusCardinal);
			}
			catch (global::System.Exception error)
			{
				// The exception is unwrapped by GetException before the test; a CancelException is
				// swallowed, and anything else goes to the application's handler.
				error = Library.ExceptionHandler.GetException(error);
				if (error is CancelException) //ignore and cancel
				{
				}
				else
				{
					Library.ExceptionHandler.HandleException(error);
				}
			}
			finally
			{
				// Cleared whether filling succeeded, was cancelled or failed.
				ProgressContext.CurrentProgressContext = null;
			}
		}

		private void OnComboBoxTextChanged(object sender, EventArgs e)
		{
			if (m_comboBoxModel.DropDownStyle == ComboBoxStyle.DropDown)
			{
				// While a name is typed, each change flags a name already in the list.
				m_errorProvider.SetError(m_comboBoxModel, NameAlreadyUsed(m_comboBoxModel.Text) ? Library.LocalizedString("ModelStepView.Name already in use") : "");
			}
		}

		private void OnComboBoxModelSelectedIndexChanged(object sender, EventArgs e)
		{
            // An incompatible selection stays shown in the combo box but sets Model to null, which
            // disables the editors; Delete and Export still follow the selection.
            Model = IsSelectedModelCompatible ? SelectedModel : null;
            m_toolStripButtonDelete.Enabled = SelectedModel != null;
			m_toolStripButtonExport.Enabled = (SelectedModel != null) && (m_modelWriter != null);
		}

		private void OnToolStripButtonNewClick(object sender, EventArgs e)
		{
			// Remembered so Escape or a rejected name can restore it.
			m_initialSelection = m_comboBoxModel.SelectedValue as IModel;
			m_newModel = NewModel();
			m_newModel.SetName(m_newModelName);

			// Copies the variogram step's settings, including variable count and anisotropy, so
			// the new model passes IsSelectedModelCompatible.
			m_newModel.MaximumOffset = m_variogramStepView.StepsCount;
			m_newModel.VariableCount = m_variogramStepView.VariableCount;
			m_newModel.IsAnisotropic = m_variogramStepView.IsAnisotropic;
			m_newModel.Angle = m_variogramStepView.Angle;
			m_newModel.Anisotropy = m_variogramStepView.Anisotropy;
			// Cloned so the model owns its coordinates; later X and Y edits reach it only through
			// OnKernelSizePropertyChanged while it is the current model.
			m_newModel.KernelSize = ((ICloneable)KernelSize).Clone() as ICoordinates;
			// Every new model starts with one nugget function sized for the variable count.
			m_newModel.Functions.Add(FunctionCollectionEditorView.KrigingFunction(m_newModel, FunctionTypeEnum.ftNugget, m_newModel.VariableCount));
			
			// The model is not yet in m_models, and Model is unchanged until the typed name is
			// accepted.
			m_comboBoxModel.DropDownStyle = ComboBoxStyle.DropDown;
			m_comboBoxModel.Text = ExtendedPropertiesHelper.Name[m_newModel].LocalizedString;
			m_comboBoxModel.Focus();
			m_comboBoxModel.LostFocus += new EventHandler(OnComboBoxModelLostFocus);
		}

		private void OnComboBoxModelLostFocus(object sender, EventArgs e)
		{
			ValidateNewModel();
		}

		private void ValidateNewModel()
		{
			// A name is accepted only if no listed item already shows it and it differs from the
			// localized placeholder; leaving the placeholder or typing an existing model's name
			// reverts instead.
			if (!NameAlreadyUsed(m_comboBoxModel.Text) && m_comboBoxModel.Text != m_newModelName.LocalizedString)
			{
				// Detached first so the style and selection changes below cannot start a second
				// validation through LostFocus.
				m_comboBoxModel.LostFocus -= OnComboBoxModelLostFocus;
				m_newModel.SetName(new LIString(m_comboBoxModel.Text, false));
				m_comboBoxModel.DropDownStyle = ComboBoxStyle.DropDownList;

				m_models.Add(m_newModel);

				// Selecting the model raises SelectedIndexChanged, which assigns Model through the
				// compatibility check before the timer fills the model's functions.
				m_comboBoxModel.SelectedValue = m_newModel;
				if (m_modelAutoFill)
				{
					m_timer.Enabled = true;
					if (m_progressDialog != null)
					{
						m_progressDialog.Title = Library.LocalizedString("ModelStepView.ds.Computing Model...");
					}
					using (new ProgressContext())
					{
					}
				}
			}
			else
			{
				// A rejected name drops the pending model, as Escape does.
				m_comboBoxModel.LostFocus -= OnComboBoxModelLostFocus;
				m_comboBoxModel.DropDownStyle = ComboBoxStyle.DropDownList;
				m_comboBoxModel.SelectedValue = m_initialSelection;
				m_errorProvider.SetError(m_comboBoxModel, "");
			}
		}

		private void OnToolStripButtonDeleteClick(object sender, EventArgs e)
		{
			m_models.Remove(SelectedModel);
		}

		private void OnToolStripButtonImportClick(object sender, EventArgs e)
		{			
			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.Filter = Library.LocalizedString("Kriging.ds.Kriging Model Files|*.xml;*.kgm");
			if (fileDialog.ShowDialog() != DialogResult.OK)
				return;

			// The import is added and selected without checks; selection runs the compatibility
			// check, so an incompatible import is listed but leaves Model null.
			IModel newModel = ModelArgumentEditor.ImportModel(fileDialog.FileName);

			m_models.Add(newModel);
			m_comboBoxModel.SelectedValue = newModel;
		}

		private void OnToolStripButtonExportClick(object sender, EventArgs e)
		{
			// Writes the current Model rather than the raw selection, and does nothing without a
			// writer.
			if(m_modelWriter != null && m_model != null)
			{
				SaveFileDialog fileDialog = new SaveFileDialog();
				fileDialog.Filter = Library.LocalizedString("Kriging.ds.Kriging Model Files (*.xml)|*.xml");
				// Suggests the model's name value plus .xml; a model named Soil gives Soil.xml.
				fileDialog.FileName = (ExtendedPropertiesHelper.Name[m_model].Value + ".xml");

				if (fileDialog.ShowDialog() == DialogResult.OK)
				{
					m_modelWriter.Write(fileDialog.FileName, m_model);
				}
			}
		}

		private void OnKernelSizePropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			// Only the axis named in the event is copied, and only into the current model; models
			// not current at that time keep their old kernel size.
			if (m_model != null)
			{
				if(e.PropertyName == "X") m_model.KernelSize.X = KernelSize.X;
				if (e.PropertyName == "Y") m_model.KernelSize.Y = KernelSize.Y;
			}
		}

		private void OnVariogramStepViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Variograms")
			{
				// New variograms re-decide whether the view is usable and, if it is, re-check the
				// selection against them.
				Enabled = (m_models != null) && (m_variogramStepView.Variograms != null);
				if (Enabled)
				{
					Model = IsSelectedModelCompatible ? SelectedModel : null;
				}
			}
			else if ((e.PropertyName == "Angle") || (e.PropertyName == "Anisotropy"))
			{
				Model = IsSelectedModelCompatible ? SelectedModel : null;
				if (m_model != null)
				{
					// The model's old values are captured first. A function matching both follows
					// the model and is updated; others are left. E.g. model angle 30, anisotropy
					// 2; function A at 30/2, B at 45/2; new angle 60: A becomes 60, B stays 45.
					double modelAngle = m_model.Angle;
					double modelAnisotropy = m_model.Anisotropy;
					// m_skipEvent stays true inside the block, so each FitModel triggered by these
					// assignments returns at once; the single FitModel after the block refits.
					using (new PropertyRestore(this, "m_skipEvent", true)) //skip events!
					{
						foreach (IFunction function in m_model.Functions)
						{
							if ((function.Angle != modelAngle) || (function.Anisotropy != modelAnisotropy))
							{
								continue; //funtion was set by user, don't modify
							}
							function.Angle = m_variogramStepView.Angle; //will fire OnModelPropertyChanged
							function.Anisotropy = m_variogramStepView.Anisotropy;
						}
						// The model is updated last; doing it before the loop would make every
						// function look user-set.
						m_model.Angle = m_variogramStepView.Angle; //will fire OnModelPropertyChanged
						m_model.Anisotropy = m_variogramStepView.Anisotropy;
					}
					FitModel();
				}
			}
		}

		private void OnModelPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			FitModel();
		}

		private void OnFunctionCollectionEditorViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SelectedFunction")
			{
				// Passes the selected function, current variogram index, that variogram's range
				// and three times the step count, e.g. 60 for 20 steps.
				m_functionParametersEditorView.SetFunction(m_functionCollectionEditorView.SelectedFunction, m_selectedVariogram, m_variogramStepView.Ranges[m_selectedVariogram], 3 * m_variogramStepView.StepsCount);
				// The localized name is looked up with a key built from FunctionTypeEnum's full
				// name, ".ft" and the function name.
				m_groupBoxParameters.Text = m_groupBoxParametersTitle + Library.LocalizedString(typeof(FunctionTypeEnum).FullName + ".ft" + m_functionCollectionEditorView.SelectedFunction.Name);
			}
		}

		private void OnFunctionParametersEditorViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName == "SillAutoFit")
			{
				FitModel();
			}
		}
		#endregion	  

	    #region Private Methods
		private void SetModel(IModel value)
		{
			// Detached from the outgoing model so a model that is no longer current cannot trigger
			// refits.
			if (m_model != null)
			{
				(m_model as IPropertyChangeEvents).PropertyChanged -= new Jaltevio.System.PropertyChangedEventHandler(OnModelPropertyChanged);
			}

			m_model = value;
			m_functionCollectionEditorView.Model = m_model;
			m_functionParametersEditorView.Enabled = (m_model != null);
			m_functionCollectionEditorView.Enabled = (m_model != null);

            if (m_model != null)
			{
				(m_model as IPropertyChangeEvents).PropertyChanged += new Jaltevio.System.PropertyChangedEventHandler(OnModelPropertyChanged);
				FitModel();
				// Refreshes the parameters editor for the index stored earlier, which may have
				// been set while no model existed.
				SetSelectedVariogram(SelectedVariogram);
			}
		}

		private bool NameAlreadyUsed(string name)
		{
			// Compares each item's displayed text with the combo box's current text; the pending
			// model is not yet listed, so it cannot match itself.
			for (int i = 0; i < m_comboBoxModel.Items.Count; i++)
			{
				if (m_comboBoxModel.Items[i].ToString() == m_comboBoxModel.Text)
				{
					return true;
				}
			}
			return false;
		}

		private void SetSelectedVariogram(int value)
		{
			m_selectedVariogram = value;
			if (m_model != null)
			{
				m_functionParametersEditorView.SetFunction(m_functionCollectionEditorView.SelectedFunction, m_selectedVariogram, m_variogramStepView.Ranges[m_selectedVariogram], 3 * m_variogramStepView.StepsCount);
			}
		}

		private IModel SelectedModel
		{
			get
			{
				return (IModel)m_comboBoxModel.SelectedValue;
			}
		}

		private bool IsSelectedModelCompatible
		{
			get
			{
				var model = SelectedModel;
				// Reading this has a side effect: the combo box error is cleared, then set again
				// on a mismatch, so it shows the result of the last check.
				m_errorProvider.SetError(m_comboBoxModel, "");
				if (model == null)
					return false;
				// Both variable count and anisotropy flag must match; e.g. a 2-variable model
				// against 3-variable variograms is rejected with both counts in the message.
				if (m_variogramStepView.VariableCount != model.VariableCount)
				{
					m_errorProvider.SetError(m_comboBoxModel, string.Format(Library.LocalizedString("ModelStepView.The number of variables ({0}) of the model does not match the current number of variables ({1})"), model.VariableCount, m_variogramStepView.VariableCount));
					return false;
				}
				if (m_variogramStepView.IsAnisotropic != model.IsAnisotropic)
				{
					m_errorProvider.SetError(m_comboBoxModel, string.Format(Library.LocalizedString("ModelStepView.The model does not match the variograms anisotropy settings"), model.VariableCount, m_variogramStepView.VariableCount));			
					return false;
				}
				return true;
			}
		}

		private ICoordinates KernelSize
		{
			get
			{
				return m_filterStepView.KernelSize;
			}
		}

		private void FitModel()
		{
			// Needs a current model, sill auto-fit on and computed variograms; otherwise nothing
			// happens.
			if (m_model != null && m_functionParametersEditorView.SillAutoFit && m_variogramStepView.Variograms != null)
			{
				if (m_skipEvent) return;

				// Held during the fit so changes raised by FitToVariograms, which reach
				// OnModelPropertyChanged, cannot start a nested fit.
				using (new PropertyRestore(this, "m_skipEvent", true))
				{
					m_model.FitToVariograms(m_variogramStepView.Variograms, m_variogramStepView.Counts, m_variogramStepView.Directions);
				}
			}
		}

		private IModel NewModel()
		{
			// Built by type name through its parameterless constructor; the cast fails unless the
			// type implements IModel.
			return (IModel)Jaltevio.System.Helper.GetType("Jaltevio.Images.Filtering.Kriging.Model").GetConstructor(Type.EmptyTypes).Invoke(null);
		}

		/// <summary>
		/// Shared placeholder given to every new model until a name is typed; ValidateNewModel
		/// refuses to keep it.
		/// </summary>
		private static LIString m_newModelName = new LIString("ModelStepView.<New Model>");

		/// <summary>
		/// Win32 key-down and system-key-down message codes checked in ProcessCmdKey.
		/// </summary>
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_SYSKEYDOWN = 0x0104;

		private ErrorProvider m_errorProvider = new ErrorProvider();
		/// <summary>
		/// Guard for FitModel, switched by PropertyRestore through its name.
		/// </summary>
		private bool m_skipEvent = false;
		private Jaltevio.System.Timer m_timer = new Jaltevio.System.Timer();
		private string m_groupBoxParametersTitle = Library.LocalizedString("Kriging.Parameters - ");
		#endregion

		#region Hidden Members
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
      		if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	  
		private IContainer components = null;
		private VariogramStepView m_variogramStepView;
		private FilterStepView m_filterStepView;
		private IModel m_model;
		/// <summary>
		/// Selection restored when a new model is cancelled or its name rejected.
		/// </summary>
		private IModel m_initialSelection;
		private StrongCollection<IModel> m_models;
		/// <summary>
		/// The model being named, kept after it is added so the timer tick can fill it.
		/// </summary>
		private IModel m_newModel;
		private Jaltevio.System.ProgressDialog m_progressDialog;
		/// <summary>
		/// Null when no exact Jaltevio.IO.Writer is registered, which keeps Export disabled.
		/// </summary>
		private IWriter m_modelWriter;
		private WeakMulticastDelegate m_propertyChanging;
		private WeakMulticastDelegate m_propertyChanged;
		private GroupBox m_groupBoxFunctions;
		private Panel m_panelFunctions;
		private Label m_labelModel;
		private EnumerableComboBox m_comboBoxModel;
		private ToolStrip m_toolbarModel;
		private ToolStripButton m_toolStripButtonNew;
		private ToolStripButton m_toolStripButtonDelete;
		private ToolStripButton m_toolStripButtonImport;
		private ToolStripButton m_toolStripButtonExport;
		private GroupBox m_groupBoxParameters;
		private FunctionCollectionEditorView m_functionCollectionEditorView;
		private FunctionParametersEditorView m_functionParametersEditorView;

		/// <summary>
		/// Standard InitializeComponent Method
		/// </summary>
		private void InitializeComponent()
		{
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ModelStepView));
            m_groupBoxFunctions = new GroupBox();
            m_panelFunctions = new Panel();
            m_functionCollectionEditorView = new FunctionCollectionEditorView();
            m_labelModel = new Label();
            m_toolbarModel = new ToolStrip();
            m_toolStripButtonNew = new ToolStripButton();
            m_toolStripButtonDelete = new ToolStripButton();
            m_toolStripButtonImport = new ToolStripButton();
            m_toolStripButtonExport = new ToolStripButton();
            m_comboBoxModel = new EnumerableComboBox();
            m_groupBoxParameters = new GroupBox();
            m_functionParametersEditorView = new FunctionParametersEditorView();
            m_groupBoxFunctions.SuspendLayout();
            m_panelFunctions.SuspendLayout();
            m_toolbarModel.SuspendLayout();
            m_groupBoxParameters.SuspendLayout();
            SuspendLayout();
            // 
            // m_groupBoxFunctions
            // 
            resources.ApplyResources(m_groupBoxFunctions, "m_groupBoxFunctions");
            m_groupBoxFunctions.Controls.Add(m_panelFunctions);
            m_groupBoxFunctions.Name = "m_groupBoxFunctions";
            m_groupBoxFunctions.TabStop = false;
            // 
            // m_panelFunctions
            // 
            resources.ApplyResources(m_panelFunctions, "m_panelFunctions");
            m_panelFunctions.Controls.Add(m_functionCollectionEditorView);
            m_panelFunctions.Name = "m_panelFunctions";
            // 
            // m_functionCollectionEditorView
            // 
            resources.ApplyResources(m_functionCollectionEditorView, "m_functionCollectionEditorView");
            m_functionCollectionEditorView.Model = null;
            m_functionCollectionEditorView.Name = "m_functionCollectionEditorView";
            m_functionCollectionEditorView.SelectedFunction = null;
            // 
            // m_labelModel
            // 
            resources.ApplyResources(m_labelModel, "m_labelModel");
            m_labelModel.Name = "m_labelModel";
            // 
            // m_toolbarModel
            // 
            resources.ApplyResources(m_toolbarModel, "m_toolbarModel");
            m_toolbarModel.GripStyle = ToolStripGripStyle.Hidden;
            m_toolbarModel.Items.AddRange(new ToolStripItem[] {
            m_toolStripButtonNew,
            m_toolStripButtonDelete,
            m_toolStripButtonImport,
            m_toolStripButtonExport});
            m_toolbarModel.Name = "m_toolbarModel";
            // 
            // m_toolStripButtonNew
            // 
            m_toolStripButtonNew.DisplayStyle = ToolStripItemDisplayStyle.Image;
            m_toolStripButtonNew.Image = Jaltevio.Properties.Resources.Object_New;
            resources.ApplyResources(m_toolStripButtonNew, "m_toolStripButtonNew");
            m_toolStripButtonNew.Name = "m_toolStripButtonNew";
            m_toolStripButtonNew.Click += OnToolStripButtonNewClick;
            // 
            // m_toolStripButtonDelete
            // 
            m_toolStripButtonDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(m_toolStripButtonDelete, "m_toolStripButtonDelete");
            m_toolStripButtonDelete.Image = Jaltevio.Properties.Resources.Object_Delete;
            m_toolStripButtonDelete.Name = "m_toolStripButtonDelete";
            m_toolStripButtonDelete.Click += OnToolStripButtonDeleteClick;
            // 
            // m_toolStripButtonImport
            // 
            m_toolStripButtonImport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            m_toolStripButtonImport.Image = Jaltevio.Properties.Resources.Import;
            resources.ApplyResources(m_toolStripButtonImport, "m_toolStripButtonImport");
            m_toolStripButtonImport.Name = "m_toolStripButtonImport";
            m_toolStripButtonImport.Click += OnToolStripButtonImportClick;
            // 
            // m_toolStripButtonExport
            // 
            m_toolStripButtonExport.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(m_toolStripButtonExport, "m_toolStripButtonExport");
            m_toolStripButtonExport.Image = Jaltevio.Properties.Resources.Export;
            m_toolStripButtonExport.Name = "m_toolStripButtonExport";
            m_toolStripButtonExport.Click += OnToolStripButtonExportClick;
            // 
            // m_comboBoxModel
            // 
            m_comboBoxModel.AutoPopulate = false;
            m_comboBoxModel.DropDownStyle = ComboBoxStyle.DropDownList;
            m_comboBoxModel.Enumerable = null;
            m_comboBoxModel.FormattingEnabled = true;
            resources.ApplyResources(m_comboBoxModel, "m_comboBoxModel");
            m_comboBoxModel.Name = "m_comboBoxModel";
            m_comboBoxModel.SelectedIndexChanged += OnComboBoxModelSelectedIndexChanged;
            m_comboBoxModel.TextChanged += OnComboBoxTextChanged;
            // 
            // m_groupBoxParameters
            // 
            resources.ApplyResources(m_groupBoxParameters, "m_groupBoxParameters");
            m_groupBoxParameters.Controls.Add(m_functionParametersEditorView);
            m_groupBoxParameters.Name = "m_groupBoxParameters";
            m_groupBoxParameters.TabStop = false;
            // 
            // m_functionParametersEditorView
            // 
            resources.ApplyResources(m_functionParametersEditorView, "m_functionParametersEditorView");
            m_functionParametersEditorView.Name = "m_functionParametersEditorView";
            m_functionParametersEditorView.SillAutoFit = true;
            m_functionParametersEditorView.SillAutoFitLocked = false;
            // 
            // ModelStepView
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_groupBoxParameters);
            Controls.Add(m_toolbarModel);
            Controls.Add(m_comboBoxModel);
            Controls.Add(m_labelModel);
            Controls.Add(m_groupBoxFunctions);
            Name = "ModelStepView";
            m_groupBoxFunctions.ResumeLayout(false);
            m_panelFunctions.ResumeLayout(false);
            m_toolbarModel.ResumeLayout(false);
            m_toolbarModel.PerformLayout();
            m_groupBoxParameters.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
		}
		#endregion
	}
}
