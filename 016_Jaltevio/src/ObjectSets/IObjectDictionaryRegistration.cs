/*
 * Registers one conversion from the IObjectDictionary type name to the ObjectDictionary type name,
 * each wrapped in a one-name TypeSignature and added as a single alternative in the constructor.
 */
using Jaltevio.Interop;
using Jaltevio.ObjectSets;

namespace Jaltevio.ObjectSets
{
	internal class IObjectDictionaryRegistration : IConversionRegistration
	{
		public IObjectDictionaryRegistration()
		{
			object[] fromTypeNames = new object[1] { "Jaltevio.ObjectSets.IObjectDictionary" };
			object[] toTypeNames = new object[1] { "Jaltevio.ObjectSets.ObjectDictionary" };
			TypeSignature From = new TypeSignature(fromTypeNames);
			AddConversionAlternative(From, new TypeSignature(toTypeNames));
		}
	}
}
