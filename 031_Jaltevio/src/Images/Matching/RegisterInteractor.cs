/*
 * Offers a combo box of registration matching options for one function method and writes the
 * chosen option into that method's options argument. A static constructor builds one shared list
 * of three option objects and probes the native registration library once per process; if the
 * probe fails, the second option is given an error message. Each instance adds itself to its
 * method's interactors, and each selection either passes the option on or, for an option with an
 * error, shows the message and clears the argument.
 */
using Jaltevio.System;
using Jaltevio.System.Functions;
using System;
using Exception = System.Exception;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Jaltevio.Images.Matching
{
	public class RegisterInteractor : EnumerableComboBox, IMethodInteractor
	{
		private FunctionView.Method m_method;
		private int m_optionsArgIndex;

		[DllImport("Jaltevio_.Registration.DA.dll", CallingConvention= CallingConvention.Cdecl)]
		private static extern int Initialized();

		public IMethodInteractor Clone(FunctionView.Method clonedMethod)
		{
			return new RegisterInteractor(clonedMethod, m_optionsArgIndex);
		}

		/// <summary>
		/// Static, so every instance lists and hands out the same option objects.
		/// </summary>
		private static List<object> m_options = new List<object>();
		private static Dictionary<object, string> m_errorMessages = new Dictionary<object, string>();

		static RegisterInteractor()
		{
			BBFAffineMatchingOptions bbfOption = new BBFAffineMatchingOptions();
			m_options.Add(bbfOption);

			DAMatchingOptions daOption = new DAMatchingOptions();
			m_options.Add(daOption);

			OpticalFlowMatchingOptions ofOption = new OpticalFlowMatchingOptions();
			m_options.Add(ofOption);


			bool loadResult = false;

			try
			{
				// A missing library or entry point throws here, and the catch treats that the same
				// as a return value other than 1.
				if (Initialized() == 1) loadResult = true;
			}
			catch (Exception)
			{
				loadResult = false;
			}

			if (!loadResult) m_errorMessages.Add(daOption, Library.LocalizedString("RegisterInteractor.ds.Jaltevio_.Registration.DA.dll plugin not loaded or license not available for this method"));
		}

		private ErrorProvider m_errorProvider = new ErrorProvider();

		public RegisterInteractor(FunctionView.Method method, int optionsArgIndex)
		{
			m_method = method;
			m_optionsArgIndex = optionsArgIndex;

			m_errorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

			Name = Library.LocalizedString("RegisterInteractor.Method");
			GetItemString = (object item) =>
			{
				if (item is BBFAffineMatchingOptions) return Library.LocalizedString("RegisterInteractor.Feature Matching");
				else if (item is DAMatchingOptions) return Library.LocalizedString("RegisterInteractor.Feature Matching + GDB-ICP");
				else if (item is OpticalFlowMatchingOptions) return Library.LocalizedString("RegisterInteractor.Optical Flow Matching");
				else return null;
			};

			Enumerable = m_options;

			method.Interactors.Add(this);
		}

		protected override void OnSelectedValueChanged(EventArgs e)
		{
			base.OnSelectedItemChanged(e);

			if (SelectedValue != null && m_errorMessages.ContainsKey(SelectedValue))
			{
				m_errorProvider.SetError(this, m_errorMessages[SelectedValue]);
				// Clearing the argument keeps an option whose library is unavailable from reaching
				// the method.
				m_method.Editor(m_optionsArgIndex).Value = null;
			}
			else
			{
				m_errorProvider.Clear();
				m_method.Editor(m_optionsArgIndex).Value = SelectedValue;
			}
		}
	}

}
