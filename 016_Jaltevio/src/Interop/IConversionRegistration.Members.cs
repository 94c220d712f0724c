using System.Reflection;

namespace Jaltevio.Interop
{
	public partial class IConversionRegistration
	{
		/// <summary>
		/// A registration that names its interface through the interface's "Interface" property and
		/// its creator through the static "FromPointer" method; a lookup that found nothing is null.
		/// </summary>
		protected IConversionRegistration(PropertyInfo interfaceProperty, MethodInfo creator)
			: this(interfaceProperty != null ? interfaceProperty.DeclaringType : null, creator != null ? creator.DeclaringType : null, null)
		{
		}
	}
}
