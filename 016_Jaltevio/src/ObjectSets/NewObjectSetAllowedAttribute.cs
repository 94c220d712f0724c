using Jaltevio.System;

namespace Jaltevio.ObjectSets
{
	/// <summary>
	/// Specifies which arguments passed to a method are ignored regarding the creation
	/// of new DataObjectSet objects when executed in PreviewOrder mode.
	/// </summary>
	/// <remarks>
	/// In PreviewOrder mode, commands are executed just as they are in RunOrder mode with
	/// the only exception that any creation of new DataObjectSet objects is prohibited.
	/// To allow those arguments that might contain newly created data objects of type DataObjectSet,
	/// they must be marked with this NewObjectSetAllowed attribute.
	/// </remarks>
	public class NewObjectSetAllowedAttribute : NewObjectAllowedAttribute
	{
		/// <include file='../doc/Scripting/Attributes.xml' path='Functions/NewObjectSetAllowedDoc/NewObjectSetAllowedConstructor'/>
		public NewObjectSetAllowedAttribute(int argumentIndex1, int argumentIndex2, int argumentIndex3) : base(argumentIndex1, argumentIndex2, argumentIndex3)
		{
		}

		/// <include file='../doc/Scripting/Attributes.xml' path='Functions/NewObjectSetAllowedDoc/NewObjectSetAllowedConstructor2'/>
		public NewObjectSetAllowedAttribute(int argumentIndex1, int argumentIndex2) : base (argumentIndex1, argumentIndex2)
		{
		}

		/// <include file='../doc/Scripting/Attributes.xml' path='Functions/NewObjectSetAllowedDoc/NewObjectSetAllowedConstructor1'/>
		public NewObjectSetAllowedAttribute(int argumentIndex) : base(argumentIndex)
		{
		}

		/// <include file='../doc/Scripting/Attributes.xml' path='Functions/NewObjectSetAllowedDoc/NewObjectSetAllowedConstructor3'/>
		public NewObjectSetAllowedAttribute(int[] argumentIndices) : base(argumentIndices)
		{
		}

		/// <include file='../doc/Scripting/Attributes.xml' path='Functions/NewObjectSetAllowedDoc/NewObjectSetAllowedConstructor4'/>
		public NewObjectSetAllowedAttribute() : base()
		{
		}
	}
}
