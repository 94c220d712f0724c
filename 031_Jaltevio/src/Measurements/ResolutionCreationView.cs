/*
 * Lets the user name a new resolution and pick its axes from four check boxes, then builds it and
 * adds it to a resolution collection. Check box handlers keep the axis flags in m_axes, and name
 * edits run a check for empty or duplicate names. Both record their findings as ErrorProvider
 * messages, and UpdateIsOK turns those messages into IsOK, which it publishes through weak change
 * events. Create builds the resolution from the current state and then checks the name again, so
 * the name just used now counts as taken.
 */
#region Using directives

using System;
using Exception = System.Exception;
using System.ComponentModel;
using System.Windows.Forms;
using Jaltevio.Geometry;
using Jaltevio.System;
using static Jaltevio.Library;

#endregion

namespace Jaltevio.Measurements
{
  internal class ResolutionCreationView : UserControl, IPropertyChangeEvents
  {
    #region Default values

    /// <summary>
    /// Holds the start values for new views: the axes a view starts with and the text its name box
    /// starts with.
    /// </summary>
    public class DefaultValuesClass
    {
      public AxisEnum Axes
      {
        get { return m_axes; }
        set { m_axes = value; }
      }

      public string ResolutionName
      {
        get { return m_resolutionName; }
        set { m_resolutionName = value; }
      }

      private AxisEnum m_axes = AxisEnum.X | AxisEnum.Y;
      private string m_resolutionName = LocalizedString("ResolutionCreationView.NewResolution");
    }

    /// <summary>
    /// One static instance shared by every view, so changing DefaultValues affects only views
    /// constructed after the change.
    /// </summary>
    private static DefaultValuesClass m_defaultValues = new DefaultValuesClass();

    #endregion

    #region Creation and initialization

    /// <summary>
    /// Sets the check boxes from m_axes, which its initializer has already filled from
    /// DefaultValues.Axes. Setting Text fires TextChanged and so the name check, and Checked only
    /// fires CheckedChanged on a real change, so the boxes and the flags start out in agreement.
    /// </summary>
    public ResolutionCreationView()
    {
      InitializeComponent();

      m_textBoxResolutionName.Text = DefaultValues.ResolutionName;
      m_checkBoxXAxis.Checked = (m_axes & AxisEnum.X) == AxisEnum.X;
      m_checkBoxYAxis.Checked = (m_axes & AxisEnum.Y) == AxisEnum.Y;
      m_checkBoxZAxis.Checked = (m_axes & AxisEnum.Z) == AxisEnum.Z;
      m_checkBoxTAxis.Checked = (m_axes & AxisEnum.T) == AxisEnum.T;
    }

    static ResolutionCreationView()
    {
      UI.One.Library.Initialize();
    }
    #endregion

    #region Resolution Creation Properties

    public IResolutionCollection Resolutions
    {
      get { return m_resolutions; }
      set { m_resolutions = value; }
    }

    /// <summary>
    /// Create uses this as a template, cloning it when its axes equal the selected ones.
    /// </summary>
    public IResolution CurrentResolution
    {
      get { return m_currentResolution; }
      set { m_currentResolution = value; }
    }

    public bool IsOK
    {
      get { return m_isOK; }
    }

    #endregion

    #region Resolution Creation Methods

    /// <summary>
    /// With a current resolution on axes X|Y and X and Y still ticked, the result is a clone of it;
    /// if Z is also ticked, it is a new Resolution(X|Y|Z). Either way it gets the trimmed name and
    /// joins m_resolutions.
    /// </summary>
    public void Create()
    {
      IResolution resolution;

      if ((m_currentResolution != null) && (m_currentResolution.Axes == m_axes))
      {
        resolution = (m_currentResolution as ICloneable).Clone() as IResolution;
      }
      else
      {
        resolution = new Resolution(m_axes);
      }
      ExtendedPropertiesHelper.Name[resolution] = new LIString(m_textBoxResolutionName.Text.Trim(), false);

      // With no collection assigned, one is made here, and the Resolutions getter returns it from
      // then on.
      if (m_resolutions == null)
      {
        m_resolutions = new ResolutionCollection();
      }
      m_resolutions.Add(resolution);

      // Now that the name is in the collection, this check marks it as a duplicate, which sets
      // IsOK to false until the user types a new name.
      OnTextBoxResolutionNameValidating(null, null); // Force Update
    }
    #endregion

    /// <summary>
    /// The Resolutions setter runs no check, so a collection assigned after construction is first
    /// checked against the name here, when the view is shown.
    /// </summary>
    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);

      OnTextBoxResolutionNameValidating(null, null); // Force Update
    }

    private void CheckAxesValidity()
    {
      // An empty set of axes has the value 0, which means no box is ticked.
      if (m_axes <= 0)
      {
        m_errorProvider.SetError(m_labelAxes, LocalizedString("ResolutionCreationView.At least one axis should be selected"));
      }
      else
      {
        m_errorProvider.SetError(m_labelAxes, "");
      }
      UpdateIsOK();
    }

    #region Event Call Backs

    /// <summary>
    /// Clearing the flag with ^= works only because m_axes and the check box always agree. An
    /// unticked box therefore had its flag set, and the XOR removes it. The Y, Z and T handlers
    /// below follow the same pattern.
    /// </summary>
    private void OnCheckBoxXAxisCheckedChanged(object sender, EventArgs e)
    {
      try
      {
        if (m_checkBoxXAxis.Checked)
        {
          m_axes |= AxisEnum.X;
        }
        else
        {
          m_axes ^= AxisEnum.X;
        }
        CheckAxesValidity();
      }
      catch (Exception exception)
      {
        ExceptionHandler.HandleException(exception);
      }
    }

    private void OnCheckBoxYAxisCheckedChanged(object sender, EventArgs e)
    {
      try
      {
        if (m_checkBoxYAxis.Checked)
        {
          m_axes |= AxisEnum.Y;
        }
        else
        {
          m_axes ^= AxisEnum.Y;
        }
        CheckAxesValidity();
      }
      catch (Exception exception)
      {
        ExceptionHandler.HandleException(exception);
      }
    }

    private void OnCheckBoxZAxisCheckedChanged(object sender, EventArgs e)
    {
      try
      {
        if (m_checkBoxZAxis.Checked)
        {
          m_axes |= AxisEnum.Z;
        }
        else
        {
          m_axes ^= AxisEnum.Z;
        }
        CheckAxesValidity();
      }
      catch (Exception exception)
      {
        ExceptionHandler.HandleException(exception);
      }
    }

    private void OnCheckBoxTAxisCheckedChanged(object sender, EventArgs e)
    {
      try
      {
        if (m_checkBoxTAxis.Checked)
        {
          m_axes |= AxisEnum.T;
        }
        else
        {
          m_axes ^= AxisEnum.T;
        }
        CheckAxesValidity();
      }
      catch (Exception exception)
      {
        ExceptionHandler.HandleException(exception);
      }
    }

    private void OnTextBoxResolutionNameKeyPress(object sender, KeyPressEventArgs e)
    {
      try
      {
        // Character 27 is Escape. It undoes the last edit and then clears the undo buffer, so a
        // second Escape cannot bring that edit back.
        if (e.KeyChar == ((char)27))
        {
          m_textBoxResolutionName.Undo();
          m_textBoxResolutionName.ClearUndo();
          e.Handled = true;
        }
        // Enter runs the name check at once instead of waiting for focus to leave the box.
        if (e.KeyChar == '\r')
        {
          OnTextBoxResolutionNameValidating(this, new CancelEventArgs());
          e.Handled = true;
        }
      }
      catch (Exception exception)
      {
        ExceptionHandler.HandleException(exception);
      }
    }

    private void OnTextBoxResolutionNameTextChanged(object sender, EventArgs e)
    {
      OnTextBoxResolutionNameValidating(sender, new CancelEventArgs());
    }

    /// <summary>
    /// Called on every text change, on Enter, on becoming visible and after Create, so the name
    /// error is always up to date.
    /// </summary>
    private void OnTextBoxResolutionNameValidating(object sender, CancelEventArgs e)
    {
      try
      {
        if (m_textBoxResolutionName.Text.Trim() == "")
        {
          m_errorProvider.SetError(m_textBoxResolutionName, LocalizedString("ResolutionCreationView.Enter a name for the resolution"));
        }
        else
        {
          if (m_resolutions != null)
          {
            m_errorProvider.SetError(m_textBoxResolutionName, "");
            // The error is cleared first and set again on any match. The match compares the
            // trimmed text exactly, so " Fine " clashes with an existing "Fine" but "fine" does
            // not.
            foreach (IResolution resolution in m_resolutions)
            {
              if (ExtendedPropertiesHelper.Name[resolution].Value == m_textBoxResolutionName.Text.Trim())
              {
                m_errorProvider.SetError(m_textBoxResolutionName, LocalizedString("ResolutionCreationView.A resolution already exist with the same name"));
              }
            }
          }
          else
          {
            m_errorProvider.SetError(m_textBoxResolutionName, "");
          }
        }
        UpdateIsOK();
      }
      catch (Exception exception)
      {
        ExceptionHandler.HandleException(exception);
      }
    }

    private void UpdateIsOK()
    {
      bool ok = true;
      if (m_errorProvider.GetError(m_textBoxResolutionName) != "") ok = false;
      if (m_errorProvider.GetError(m_labelAxes) != "") ok = false;
      // Text that is only spaces already fails the empty-name check above. This line also covers
      // text that is empty before trimming.
      if (String.IsNullOrEmpty(m_textBoxResolutionName.Text)) ok = false;

      // Sends ok to PropertyChangeEventsHelper.Assign along with the property and field names and
      // both event lists. The dialog reads IsOK in its PropertyChanged handler to turn its Create
      // button on or off.
      PropertyChangeEventsHelper.Assign(this, "IsOK", "m_isOK", ok, m_propertyChanging, m_propertyChanged);
    }
    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    // NOTE: The following procedure is required by the Windows Form Designer
    // It can be modified using the Windows Form Designer.  
    // Do not modify it using the code editor.
    private void InitializeComponent()
    {
      /* Recommended procedure
       * 1. Change the position of the controls on the form to what you want
       * 2. Go in the control code and explicitly select the anchors setting (upper right corner in the control).
         I suggest you to put a breakpoint in the borders, on top and in the bottom to have something to start with
       * 3. Fix the layout code, otherwise you may have graphical problem with the text (if its displayed in border and not centered)
       */
      this.components = new global::System.ComponentModel.Container();
      global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(ResolutionCreationView));
      this.m_labelResolutionName = new global::System.Windows.Forms.Label();
      this.m_textBoxResolutionName = new global::System.Windows.Forms.TextBox();
      this.m_checkBoxXAxis = new global::System.Windows.Forms.CheckBox();
      this.m_checkBoxYAxis = new global::System.Windows.Forms.CheckBox();
      this.m_checkBoxZAxis = new global::System.Windows.Forms.CheckBox();
      this.m_checkBoxTAxis = new global::System.Windows.Forms.CheckBox();
      this.m_labelAxes = new global::System.Windows.Forms.Label();
      this.m_errorProvider = new global::System.Windows.Forms.ErrorProvider(this.components);
      ((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // m_labelResolutionName
      // 
      resources.ApplyResources(this.m_labelResolutionName, "m_labelResolutionName");
      this.m_labelResolutionName.Name = "m_labelResolutionName";
      // 
      // m_textBoxResolutionName
      // 
      resources.ApplyResources(this.m_textBoxResolutionName, "m_textBoxResolutionName");
      this.m_textBoxResolutionName.Name = "m_textBoxResolutionName";
      this.m_textBoxResolutionName.TextChanged += OnTextBoxResolutionNameTextChanged;
      this.m_textBoxResolutionName.KeyPress += OnTextBoxResolutionNameKeyPress;
      this.m_textBoxResolutionName.Validating += OnTextBoxResolutionNameValidating;
      // 
      // m_checkBoxXAxis
      // 
      resources.ApplyResources(this.m_checkBoxXAxis, "m_checkBoxXAxis");
      this.m_checkBoxXAxis.Name = "m_checkBoxXAxis";
      this.m_checkBoxXAxis.UseVisualStyleBackColor = true;
      this.m_checkBoxXAxis.CheckedChanged += OnCheckBoxXAxisCheckedChanged;
      // 
      // m_checkBoxYAxis
      // 
      resources.ApplyResources(this.m_checkBoxYAxis, "m_checkBoxYAxis");
      this.m_checkBoxYAxis.Name = "m_checkBoxYAxis";
      this.m_checkBoxYAxis.UseVisualStyleBackColor = true;
      this.m_checkBoxYAxis.CheckedChanged += OnCheckBoxYAxisCheckedChanged;
      // 
      // m_checkBoxZAxis
      // 
      resources.ApplyResources(this.m_checkBoxZAxis, "m_checkBoxZAxis");
      this.m_checkBoxZAxis.Name = "m_checkBoxZAxis";
      this.m_checkBoxZAxis.UseVisualStyleBackColor = true;
      this.m_checkBoxZAxis.CheckedChanged += OnCheckBoxZAxisCheckedChanged;
      // 
      // m_checkBoxTAxis
      // 
      resources.ApplyResources(this.m_checkBoxTAxis, "m_checkBoxTAxis");
      this.m_checkBoxTAxis.Name = "m_checkBoxTAxis";
      this.m_checkBoxTAxis.UseVisualStyleBackColor = true;
      this.m_checkBoxTAxis.CheckedChanged += OnCheckBoxTAxisCheckedChanged;
      // 
      // m_labelAxes
      // 
      resources.ApplyResources(this.m_labelAxes, "m_labelAxes");
      this.m_labelAxes.Name = "m_labelAxes";
      // 
      // m_errorProvider
      // 
      this.m_errorProvider.ContainerControl = this;
      // 
      // ResolutionCreationView
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_labelAxes);
      this.Controls.Add(this.m_checkBoxTAxis);
      this.Controls.Add(this.m_checkBoxZAxis);
      this.Controls.Add(this.m_checkBoxYAxis);
      this.Controls.Add(this.m_checkBoxXAxis);
      this.Controls.Add(this.m_textBoxResolutionName);
      this.Controls.Add(this.m_labelResolutionName);
      this.MinimumSize = new global::System.Drawing.Size(225, 50);
      this.Name = "ResolutionCreationView";
      ((global::System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    #region Components and Events
    private global::System.Windows.Forms.Label m_labelResolutionName;
    private global::System.Windows.Forms.TextBox m_textBoxResolutionName;
    private global::System.Windows.Forms.CheckBox m_checkBoxXAxis;
    private global::System.Windows.Forms.CheckBox m_checkBoxYAxis;
    private global::System.Windows.Forms.CheckBox m_checkBoxZAxis;
    private global::System.Windows.Forms.CheckBox m_checkBoxTAxis;
    private global::System.Windows.Forms.Label m_labelAxes;
    private global::System.Windows.Forms.ErrorProvider m_errorProvider;
    #endregion

    #region IPropertyChangeEvents
    public event Jaltevio.System.PropertyChangingEventHandler PropertyChanging
    {
      // The weak delegate list is created on the first subscription; removing a handler before any
      // subscription does nothing.
      add { if (m_propertyChanging == null)m_propertyChanging = new WeakMulticastDelegate(); m_propertyChanging.Add(value); }
      remove { if (m_propertyChanging != null)m_propertyChanging.Remove(value); }
    }
    private WeakMulticastDelegate m_propertyChanging;

    public event Jaltevio.System.PropertyChangedEventHandler PropertyChanged
    {
      add { if (m_propertyChanged == null)m_propertyChanged = new WeakMulticastDelegate(); m_propertyChanged.Add(value); }
      remove { if (m_propertyChanged != null)m_propertyChanged.Remove(value); }
    }
    private WeakMulticastDelegate m_propertyChanged;

    public static DefaultValuesClass DefaultValues
    {
      get { return m_defaultValues; }
    }

    /// <summary>
    /// Filled from the shared defaults before the constructor body runs, so the constructor can set
    /// the check boxes from it.
    /// </summary>
    private AxisEnum m_axes = DefaultValues.Axes;
    private IResolutionCollection m_resolutions;
    private IResolution m_currentResolution;
    /// <summary>
    /// Starts true and is only brought in line by the first UpdateIsOK, which the constructor's
    /// Text assignment triggers.
    /// </summary>
    private bool m_isOK = true;
    private global::System.ComponentModel.IContainer components = null;
    #endregion
  }
}
