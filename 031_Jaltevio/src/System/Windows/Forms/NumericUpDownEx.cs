namespace System.Windows.Forms
{
	/// <summary>
	/// Exposes the Jaltevio numeric up-down under the Windows Forms namespace so it can be
	/// referenced there; it adds no behavior.
	/// </summary>
	public class NumericUpDownEx : Jaltevio.Windows.NumericUpDownEx
	{
		public NumericUpDownEx() : base()
		{
			
		}
	}
}
