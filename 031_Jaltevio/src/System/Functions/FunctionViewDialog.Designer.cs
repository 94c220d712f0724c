using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace Jaltevio.System.Functions
{
    public class FunctionViewDialog : global::System.Windows.Forms.Form, IPropertyChangeEvents
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private global::System.ComponentModel.IContainer components = null;

		public FunctionViewDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            m_functionView.TopPanelCollapsed      = true;
			m_functionView.ButtonInvokeVisible    = false;
			m_functionView.PropertyChanged       += new PropertyChangedEventHandler(OnFunctionViewPropertyChanged);
		}

        protected override void OnClosing(global::System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);

            e.Cancel = (this.DialogResult == global::System.Windows.Forms.DialogResult.None) || (!this.TopLevel);
            if (!e.Cancel)
            {
                Method = null;
            }
        }

		private void OnFunctionViewPropertyChanged(object sender, IPropertyChangedEventArgs e)
		{
			if (e.PropertyName=="CanInvoke")
			{
				m_buttonApply.Enabled              = m_functionView.CanInvoke;
				m_buttonApplyAndContinue.Enabled   = m_functionView.CanInvoke;
			}
		}

		public MethodInfo Method
		{
			get
			{
				return m_functionView.SelectedMethod==null ? null : m_functionView.SelectedMethod.MethodInfo;
			}

			set
			{
				if (value!=null)
				{
					m_functionView.SelectedMethod = GetMethod(value);
					Text                          = m_functionView.SelectedMethod.MethodInfo.Name;
				}
				else
				{
					m_functionView.SelectedMethod = null;
					Text                          = "";
				}

				m_buttonApplyAndContinue.Enabled = value!=null;
				m_buttonApply.Enabled            = value!=null;
				m_buttonStopExecution.Enabled    = value!=null;
			}
		}

		public object[] Arguments
		{
			set
			{
				if (m_functionView.SelectedMethod==null)
				{
					throw new Exception(Library.LocalizedString("FunctionViewDialog.Method must be set before setting Arguments"));
				}

				for (int i=0; i<value.Length; i++)
				{
					IArgumentEditor argumentEditor = m_functionView.SelectedMethod.Editor(i);

					if (value[i]!=null) argumentEditor.Value = value[i];
					((global::System.Windows.Forms.Control)argumentEditor).Enabled = (value[i]==null);
				}
			}
		}

		private void OnButtonApplyAndContinueClick(object sender, EventArgs e)
		{
            try
            {
                m_exception = null;

	            m_functionView.Invoke(true);
            }
            catch (Exception x)
            {
                m_exception = x;
            }

			DialogResult = global::System.Windows.Forms.DialogResult.OK;

			Method       = null;
		}

		private void OnButtonApplyClick(object sender, EventArgs e)
		{
			m_functionView.Invoke(true);
		}

		private void OnButtonStopExecutionClick(object sender, EventArgs e)
		{
			Method           = null;
			DialogResult     = DialogResult.Cancel;
		}

		public FunctionView FunctionView
		{
			get
			{
				return m_functionView;
			}
		}

		public Exception Exception
		{
			get
			{
				return m_exception;
			}
		}

		private FunctionView.Method GetMethod(MethodInfo methodInfo)
		{
			FunctionView.Method method = null;

			object[] attributes = methodInfo.DeclaringType.GetCustomAttributes(typeof (GroupAttribute), false);
			string   groupName  = attributes.Length==0 ? null : ((GroupAttribute) attributes[0]).GroupName;

            if (groupName != null)
            {
				string            fnName = string.Format("{0}.{1}", groupName, methodInfo.Name);

				if (FunctionView.Functions.ContainsKey(fnName))
				{
					foreach (FunctionView.Method m in FunctionView.Functions[fnName])
					{
						if (m.MethodInfo==methodInfo)
						{
							method = (FunctionView.Method) m.Clone();
							break;
						}
					}
				}
            }

			if (method==null)
			{
				method = new FunctionView.Method(methodInfo, "", null);
			}

			return method;
		}

		public DialogResult DialogResult
		{
			get
			{
				return base.DialogResult;
			}
			set
			{
			    PropertyChangeEventsHelper.Assign<DialogResult>(this, "DialogResult", "SetDialogResult", value, m_propertyChanging, m_propertyChanged);
			}
		}

		private void SetDialogResult(DialogResult value)
		{
			base.DialogResult = value;
		}

		public event PropertyChangingEventHandler PropertyChanging
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			add
			{
				if (m_propertyChanging==null)
				{
					m_propertyChanging = new WeakMulticastDelegate();
				}
				m_propertyChanging.Add(value);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			remove
			{
				if (m_propertyChanging!=null) m_propertyChanging.Remove(value);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			add
			{
				if (m_propertyChanged==null)
				{
					m_propertyChanged = new WeakMulticastDelegate();
				}
				m_propertyChanged.Add(value);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			remove
			{
				if (m_propertyChanged!=null) m_propertyChanged.Remove(value);
			}
		}

		public Button ApplyAndContinueButton
		{
			get
			{
				return m_buttonApplyAndContinue;
			}
		}

		public Button ApplyButton
		{
			get
			{
				return m_buttonApply;
			}
		}

		public Button StopExecutionButton
		{
			get
			{
				return m_buttonStopExecution;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

        private void InitializeComponent()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(FunctionViewDialog));
            this.m_functionView = new Jaltevio.System.Functions.FunctionView();
            this.m_buttonApply = new global::System.Windows.Forms.Button();
            this.m_buttonStopExecution = new global::System.Windows.Forms.Button();
            this.m_buttonApplyAndContinue = new global::System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // m_functionView
            // 
            this.m_functionView.AccessibleDescription = null;
            this.m_functionView.AccessibleName = null;
            resources.ApplyResources(this.m_functionView, "m_functionView");
            this.m_functionView.BackColor = global::System.Drawing.SystemColors.Control;
            this.m_functionView.BackgroundImage = null;
            this.m_functionView.ButtonInvokeVisible = true;
            this.m_functionView.CanInvoke = false;
            this.m_functionView.Font = null;
            this.m_functionView.MinimumSize = new global::System.Drawing.Size(200, 150);
            this.m_functionView.Name = "m_functionView";
            this.m_functionView.SelectedMethod = null;
            this.m_functionView.TopPanelCollapsed = true;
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
            this.m_buttonApply.Click += new global::System.EventHandler(this.OnButtonApplyClick);
            // 
            // m_buttonStopExecution
            // 
            this.m_buttonStopExecution.AccessibleDescription = null;
            this.m_buttonStopExecution.AccessibleName = null;
            resources.ApplyResources(this.m_buttonStopExecution, "m_buttonStopExecution");
            this.m_buttonStopExecution.BackgroundImage = null;
            this.m_buttonStopExecution.Font = null;
            this.m_buttonStopExecution.Name = "m_buttonStopExecution";
            this.m_buttonStopExecution.UseVisualStyleBackColor = true;
            this.m_buttonStopExecution.Click += new global::System.EventHandler(this.OnButtonStopExecutionClick);
            // 
            // m_buttonApplyAndContinue
            // 
            this.m_buttonApplyAndContinue.AccessibleDescription = null;
            this.m_buttonApplyAndContinue.AccessibleName = null;
            resources.ApplyResources(this.m_buttonApplyAndContinue, "m_buttonApplyAndContinue");
            this.m_buttonApplyAndContinue.BackgroundImage = null;
            this.m_buttonApplyAndContinue.Font = null;
            this.m_buttonApplyAndContinue.Name = "m_buttonApplyAndContinue";
            this.m_buttonApplyAndContinue.UseVisualStyleBackColor = true;
            this.m_buttonApplyAndContinue.Click += new global::System.EventHandler(this.OnButtonApplyAndContinueClick);
            // 
            // FunctionViewDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::System.Drawing.SystemColors.Info;
            this.BackgroundImage = null;
            this.Controls.Add(this.m_buttonApply);
            this.Controls.Add(this.m_buttonStopExecution);
            this.Controls.Add(this.m_buttonApplyAndContinue);
            this.Controls.Add(this.m_functionView);
            this.Font = null;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FunctionViewDialog";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

        private Exception              m_exception;

        private WeakMulticastDelegate  m_propertyChanging = null;
        private WeakMulticastDelegate  m_propertyChanged = null;
        private FunctionView           m_functionView;
        private global::System.Windows.Forms.Button m_buttonApply;
        private global::System.Windows.Forms.Button m_buttonStopExecution;
        private global::System.Windows.Forms.Button m_buttonApplyAndContinue;
    }
}
