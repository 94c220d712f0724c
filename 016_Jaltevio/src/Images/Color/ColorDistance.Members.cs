using System;
using Jaltevio.System;

namespace Jaltevio.Images.Color
{
	/// <summary>
	/// The members of ColorDistance that the engine's side of the class held: its name. The
	/// distance itself is the engine's, which the stand-in has not: asking for it throws, saying so.
	/// </summary>
	public partial class ColorDistance
	{
		private LIString m_name;

		public virtual LIString Name
		{
			get { return m_name; }
		}

		public virtual double Distance(double[] color1, double[] color2, double[] weights)
		{
			throw new Jaltevio.System.Exception(string.Format(Library.LocalizedString("The engine computing the colour distance {0} is not available"), m_name));
		}

		public virtual double Distance(double[] color1, double[] color2)
		{
			return Distance(color1, color2, null);
		}
	}
}
