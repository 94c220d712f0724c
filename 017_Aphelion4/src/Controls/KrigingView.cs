#region Namespaces - .Net Framework
using System.Windows.Forms;
#endregion

#region Namespaces - Aphelion - Open
using Jaltevio.System;
using Jaltevio.Images.Filtering.Kriging;
#endregion

namespace Aphelion4.Controls
{
    /// <summary>
    /// The Kriging view allows to compute the Kriging process.
    /// </summary>
    public class KrigingView : UserControl, IPropertyChangeEvents
    {
        #region Interface - IPropertyChangeEvents
        /// <summary>
        /// Handlers are kept in a WeakMulticastDelegate created on the first subscription; removing
        /// a handler before any subscription does nothing.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            add
            {
                if (m_propertyChanging == null)
                    m_propertyChanging = new WeakMulticastDelegate();
                m_propertyChanging.Add(value);
            }

            remove
            {
                if (m_propertyChanging != null) m_propertyChanging.Remove(value);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                if (m_propertyChanged == null)
                    m_propertyChanged = new WeakMulticastDelegate();
                m_propertyChanged.Add(value);
            }

            remove
            {
                if (m_propertyChanged != null) m_propertyChanged.Remove(value);
            }
        }
        #endregion

        #region Properies
        /// <summary>
        /// Gets or sets the index (position) of the step of the assistant.
        /// </summary>
        public int CurrentStep
        {
            get { return m_currentStep; }
            // The helper is given the private setter by name, so "SetCurrentStep" must match it.
            // No range check is made: values outside 0 to 2 would index past the step controls and
            // m_canGoToNext.
            set { PropertyChangeEventsHelper.Assign(this, "CurrentStep", "SetCurrentStep", value, m_propertyChanging, m_propertyChanged); }
        }

        /// <summary>
        /// Gets the Variogram step view.
        /// </summary>
        /// <value>The Variogram step view.</value>
        public VariogramStepView VariogramStepView
        {
            get { return m_variogramStepView; }
        }

        /// <summary>
        /// Gets the Model step view.
        /// </summary>
        /// <value>The Model step view.</value>
        public ModelStepView ModelStepView
        {
            get { return m_modelStepView; }
        }

        /// <summary>
        /// Gets the Filter step view.
        /// </summary>
        /// <value>The Filter step view.</value>
        public FilterStepView FilterStepView
        {
            get { return m_filterStepView; }
        }
        #endregion

        #region Members
        /// <summary>
        /// The VariogramStepView object.
        /// </summary>
        private VariogramStepView m_variogramStepView;

        /// <summary>
        /// The ModelStepView object.
        /// </summary>
        private ModelStepView m_modelStepView;

        /// <summary>
        /// The FilterStepView object.
        /// </summary>
        private FilterStepView m_filterStepView;

        /// <summary>
        /// Array containing information about the ability to go to the next step.
        /// </summary>
        private bool[] m_canGoToNext = new bool[3];

        /// <summary>
        /// The current index of the step.
        /// </summary>
        private int m_currentStep = 0;
        #endregion

        #region Events
        private WeakMulticastDelegate m_propertyChanging;
        private WeakMulticastDelegate m_propertyChanged;
        #endregion

        #region NativeMembers

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private SplitContainer m_splitContainer;
        private Button m_buttonBack;
        private Button m_buttonNext;
        
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of the <see cref="T:KrigingView"/>
        /// class.
        /// </summary>
        public KrigingView()
        {
            InitializeComponent();


            #region Variogram

            // Create the view
            m_variogramStepView = new VariogramStepView();

            // Put it as visible
            m_variogramStepView.Dock = DockStyle.Fill;
            // Visible because step 0 is current at start, and SetCurrentStep does nothing for an
            // unchanged value.
            m_variogramStepView.Visible = true;

            #endregion

            #region Model

            // Create the view
            m_modelStepView = new ModelStepView(m_variogramStepView);

            // Hide it
            m_modelStepView.Dock = DockStyle.Fill;
            m_modelStepView.Visible = false;

            #endregion

            #region Filter

            // Create the view
            m_filterStepView = new FilterStepView(m_variogramStepView, m_modelStepView);

            // Hide it
            m_filterStepView.Dock = DockStyle.Fill;
            // Created last because it takes the two other views; likewise the model view needs the
            // variogram view to exist first.
            m_filterStepView.Visible = false;

            #endregion

            // Add order fixes the indices SetCurrentStep uses: variogram 0, model 1, filter 2.
            m_splitContainer.Panel1.Controls.Add(m_variogramStepView);
            m_splitContainer.Panel1.Controls.Add(m_modelStepView);
            m_splitContainer.Panel1.Controls.Add(m_filterStepView);

            // Handle the property changed
            m_variogramStepView.PropertyChanged += OnVariogramStepViewPropertyChanged;
            // Nothing sets m_canGoToNext[2], so it stays false and Next is disabled on the last
            // step.
            m_modelStepView.PropertyChanged += OnModelStepViewPropertyChanged;
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Called when the Next button is clicked.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnButtonNextClick(object sender, System.EventArgs e)
        {
            // Goes through the property so PropertyChanging and PropertyChanged are raised; Next
            // is enabled only when the current step allows moving on.
            ++CurrentStep;
        }

        /// <summary>
        /// Called when the Back button is clicked.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnButtonBackClick(object sender, System.EventArgs e)
        {
            // Back is disabled at step 0, so the step never goes negative this way.
            --CurrentStep;
        }

        /// <summary>
        /// Called when the VariogramStepView object raised the PropertyChanged event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnVariogramStepViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Variograms")
            {
                // Null variograms block moving on. The flag is recorded even when another step is
                // current, and SetCurrentStep applies it when step 0 is shown again.
                m_canGoToNext[0] = (m_variogramStepView.Variograms != null);
                if (m_currentStep == 0) m_buttonNext.Enabled = m_canGoToNext[0];
            }
        }

        /// <summary>
        /// Called when the ModelStepView object raised the PropertyChanged event.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void OnModelStepViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Model")
            {
                // Same rule for the model: step 1 allows Next only with a non-null model.
                m_canGoToNext[1] = (m_modelStepView.Model != null);
                if (m_currentStep == 1) m_buttonNext.Enabled = m_canGoToNext[1];
            }
        }
        #endregion

        #region Private Functions
        private void SetCurrentStep(int value)
        {
            // An unchanged value causes no hide or show, which the constructor's initial
            // visibility relies on.
            if (value == m_currentStep) return;

            // Hide the current step
            m_splitContainer.Panel1.Controls[m_currentStep].Visible = false;

            // Set the value
            m_currentStep = value;

            // Show the current step
            m_splitContainer.Panel1.Controls[m_currentStep].Visible = true;

            // Configure the enable state of the buttons
            m_buttonBack.Enabled = (m_currentStep > 0);
            // Next follows the flag recorded for the step just shown.
            m_buttonNext.Enabled = m_canGoToNext[m_currentStep];
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KrigingView));
            m_splitContainer = new System.Windows.Forms.SplitContainer();
            m_buttonBack = new System.Windows.Forms.Button();
            m_buttonNext = new System.Windows.Forms.Button();
            m_splitContainer.Panel2.SuspendLayout();
            m_splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_splitContainer
            // 
            resources.ApplyResources(m_splitContainer, "m_splitContainer");
            m_splitContainer.Name = "m_splitContainer";
            m_splitContainer.Panel2.Controls.Add(m_buttonBack);
            m_splitContainer.Panel2.Controls.Add(m_buttonNext);
            // 
            // m_buttonBack
            // 
            resources.ApplyResources(m_buttonBack, "m_buttonBack");
            m_buttonBack.Name = "m_buttonBack";
            m_buttonBack.UseVisualStyleBackColor = true;
            m_buttonBack.Click += new System.EventHandler(OnButtonBackClick);
            // 
            // m_buttonNext
            // 
            resources.ApplyResources(m_buttonNext, "m_buttonNext");
            m_buttonNext.Name = "m_buttonNext";
            m_buttonNext.UseVisualStyleBackColor = true;
            m_buttonNext.Click += new System.EventHandler(OnButtonNextClick);
            // 
            // KrigingView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(m_splitContainer);
            this.Name = "KrigingView";
            m_splitContainer.Panel2.ResumeLayout(false);
            m_splitContainer.Panel2.PerformLayout();
            m_splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
