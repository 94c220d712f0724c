using Jaltevio.System;

namespace Jaltevio.Images
{
	/// <summary>
	/// Specifies the padding strategy for expanding of an image.
	/// </summary>
	/// <remarks>
	/// Allows to specify the area that is going to be filled during an image 
	/// expand or clipping operation.
	/// <p /> If the <see cref="PaddingType"/> is <see cref="Jaltevio.System.PaddingTypeEnum.ConstantPadding"/> then
	/// the <see cref="PaddingValue"/> does represent the color to use for the new
	/// pixels.
	/// </remarks>
	public class Padding
	{
		/// <summary>
		/// Gets the type of padding to use.
		/// </summary>
		/// <value>The padding type.</value>
		public PaddingTypeEnum PaddingType
		{
			get
			{
				return m_paddingType;
			}
		}
		
		/// <summary>
		/// Read-only after construction; there are no setters.
		/// </summary>
		PaddingTypeEnum m_paddingType;
		
		/// <summary>
		/// Gets the value to be used in conjunction with the <see cref="PaddingType"/>.
		/// </summary>
		/// <value>The padding value.</value>
		public object PaddingValue
		{
			get
			{
				return m_paddingValue;
			}
		}
		
		object m_paddingValue;
		
		/// <include file='../doc/Images/Padding.xml' path='Functions/PaddingDoc/PaddingConstructor1' />
		public Padding (PaddingTypeEnum paddingType, object paddingValue) 
		{
			m_paddingType = paddingType;
			m_paddingValue = paddingValue;
		}

		/// <include file='../doc/Images/Padding.xml' path='Functions/PaddingDoc/PaddingConstructor2' />
		public Padding(PaddingTypeEnum paddingType) 
		{
			m_paddingType = paddingType;
			// Without a value, the padding value is the boxed int 0, not null.
			m_paddingValue = 0;
		}
	}
}
