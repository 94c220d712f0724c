using System;
using System.Windows.Forms;

namespace Jaltevio.System.Licensing
{
	/// <summary>
	/// Shows the current license, or the error that made it invalid, in a license box from which a
	/// new license can be registered.
	/// </summary>
	public class ShowLicenseForm : Form
	{
		private LicenseBoxControl m_licenseBox;

		public ShowLicenseForm()
		{
			m_licenseBox = new LicenseBoxControl();
			ClientSize = m_licenseBox.Size;
			m_licenseBox.Dock = DockStyle.Fill;
			Controls.Add(m_licenseBox);
			Text = Library.LocalizedString("ShowLicenseForm.Text");
		}

		/// <summary>
		/// The license box shown.
		/// </summary>
		public LicenseBoxControl LicenseBox
		{
			get { return m_licenseBox; }
		}

		/// <summary>
		/// The error that made the license invalid; null shows the license itself.
		/// </summary>
		public global::System.Exception LicenseError
		{
			get { return m_licenseBox.CurrentLicenseException; }
			set { m_licenseBox.CurrentLicenseException = value; }
		}

		/// <summary>
		/// One line on the license for the startup window: evaluation, expiry date and usage
		/// restriction, as the license box shows them; empty for an unlimited license.
		/// </summary>
		public static string Summary
		{
			get
			{
				string summary = "";
				if (LicenseInfo.IsEvaluationLicense())
				{
					summary += Library.LocalizedString("License.EVALUATION") + " ";
				}
				if (LicenseInfo.IsTimeLimitedLicense())
				{
					summary += LicenseInfo.GetValidityMaxDate().ToString("d") + " ";
				}
				if (LicenseInfo.IsRestrictedUseLicense())
				{
					summary += LicenseInfo.GetUsageRestrictionLocalizedMessage();
				}
				return summary.Trim();
			}
		}
	}
}
