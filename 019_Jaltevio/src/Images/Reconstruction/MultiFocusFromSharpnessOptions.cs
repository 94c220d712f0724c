/*
 * Stores four sharpness-based reconstruction parameters in private fields behind pass-through
 * properties that neither validate nor derive anything. Defaults are kernel 5, edge factor 2.0,
 * alpha 0.25 and center 20.
 */
using System;

using Jaltevio.Images.Reconstruction;


namespace Jaltevio.Images.Reconstruction
{
////////////////////////////////////////////////////////////////////////////////
	public class MultiFocusFromSharpnessOptions
	{
		private int m_kernelSize;
		private double m_edgeFilteringFactor;
		private double m_sigmoidAlpha;
		private int m_sigmoidCenter;
////////////////////////////////////////////////////////////////////////////////
		public int KernelSize
		{
			get
			{
				return m_kernelSize;
			}
			set
			{
				m_kernelSize = value;
			}
		}
		public double EdgeFilteringFactor
		{
			get
			{
				return m_edgeFilteringFactor;
			}
			set
			{
				m_edgeFilteringFactor = value;
			}
		}
		public double SigmoidAlpha
		{
			get
			{
				return m_sigmoidAlpha;
			}
			set
			{
				m_sigmoidAlpha = value;
			}
		}
		public int SigmoidCenter
		{
			get { return m_sigmoidCenter; }
			set { m_sigmoidCenter = value; }
		}
////////////////////////////////////////////////////////////////////////////////
		public override string ToString ()
		{
		    // Formatted with the current culture, so the defaults read "5, 2, 0.25, 20" where the
		    // decimal separator is a point and "5, 2, 0,25, 20" where it is a comma.
		    string result = string.Format (
				"{0}, {1}, {2}, {3}",
				  KernelSize
				, EdgeFilteringFactor
				, SigmoidAlpha
				, SigmoidCenter);
		    GC.KeepAlive (this);
		    return result;
		}
////////////////////////////////////////////////////////////////////////////////
		public MultiFocusFromSharpnessOptions	(
			  int		kernelSize
			, double	edgeFilteringFactor
			, double	sigmoidAlpha
			, int		sigmoidCenter)
		{
			// Writes the fields directly, so any values are accepted, including an even or
			// negative KernelSize.
			m_kernelSize = kernelSize;
			m_edgeFilteringFactor = edgeFilteringFactor;
			m_sigmoidAlpha = sigmoidAlpha;
			m_sigmoidCenter = sigmoidCenter;
		}
		public MultiFocusFromSharpnessOptions ()
		{
		m_kernelSize = 5;
		m_edgeFilteringFactor = 2.0;
		m_sigmoidAlpha = 0.25;
		m_sigmoidCenter = 20;
		}
////////////////////////////////////////////////////////////////////////////////
	} // MultiFocusFromSharpnessOptions
} // namespace Jaltevio.Images.Reconstruction
