using Jaltevio.System;

namespace Jaltevio.Images
{
	/// <summary>
	/// Specifies which arguments passed to a method are ignored regarding the creation
	/// of new Image objects when executed in PreviewOrder mode.
	/// </summary>
	/// <remarks>
	/// In PreviewOrder mode, commands are executed just as they are in RunOrder mode with
	/// the only exception that any creation of new data objects of type Image is prohibited.
	/// To allow those arguments that might contain newly created data objects of type image,
	/// they must be marked with this NewImageAllowed attribute.
	/// </remarks>
	public class NewImageAllowedAttribute : NewObjectAllowedAttribute
	{
		/// <include file='../doc/Images/NewImageAllowed.xml' path='Functions/NewImageAllowedDoc/NewImageAllowedConstructor' />
		public NewImageAllowedAttribute(int argumentIndex1, int argumentIndex2, int argumentIndex3) : base(argumentIndex1, argumentIndex2, argumentIndex3)
		{
		}

		/// <include file='../doc/Images/NewImageAllowed.xml' path='Functions/NewImageAllowedDoc/NewImageAllowedConstructor2' />
		public NewImageAllowedAttribute(int argumentIndex1, int argumentIndex2) : base(argumentIndex1, argumentIndex2)
		{
		}

		/// <include file='../doc/Images/NewImageAllowed.xml' path='Functions/NewImageAllowedDoc/NewImageAllowedConstructor1' />
		public NewImageAllowedAttribute(int argumentIndex) : base(argumentIndex)
		{
		}

		/// <include file='../doc/Images/NewImageAllowed.xml' path='Functions/NewImageAllowedDoc/NewImageAllowedConstructor3' />
		public NewImageAllowedAttribute(int[] argumentIndices) : base(argumentIndices)
		{
		}
		
		/// <include file='../doc/Images/NewImageAllowed.xml' path='Functions/NewImageAllowedDoc/NewImageAllowedConstructor4' />
		public NewImageAllowedAttribute() : base()
		{
			
		}
	}
}
