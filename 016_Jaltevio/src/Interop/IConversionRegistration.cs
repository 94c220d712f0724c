using System;
using System.Collections.Generic;

namespace Jaltevio.Interop
{
	/// <summary>
	/// Base of the conversion registrations. Each derived class stands for one interface that can
	/// cross between native and managed code; the Converter creates every derived class it finds in
	/// a scanned assembly. A registration may name the interface, the type that creates managed
	/// objects and the managed implementation, and may add conversion alternatives.
	/// </summary>
	public partial class IConversionRegistration
	{
		private Type m_interfaceType;
		private Type m_creatorType;
		private Type m_implementationType;
		private List<KeyValuePair<TypeSignature, TypeSignature>> m_alternatives = new List<KeyValuePair<TypeSignature, TypeSignature>>();

		protected IConversionRegistration()
		{
		}

		protected IConversionRegistration(Type interfaceType, Type creatorType, Type implementationType)
		{
			m_interfaceType = interfaceType;
			m_creatorType = creatorType;
			m_implementationType = implementationType;
		}

		/// <summary>
		/// The interface this registration stands for; null when the derived class gives none.
		/// </summary>
		internal Type InterfaceType
		{
			get { return m_interfaceType; }
		}

		/// <summary>
		/// The managed class that implements the interface; null when the derived class gives none.
		/// </summary>
		internal Type ImplementationType
		{
			get { return m_implementationType; }
		}

		/// <summary>
		/// The alternatives added by the derived class, in the order they were added.
		/// </summary>
		internal IList<KeyValuePair<TypeSignature, TypeSignature>> Alternatives
		{
			get { return m_alternatives; }
		}

		/// <summary>
		/// Declares that a value of the type signature <paramref name="from"/> may be converted
		/// to the type signature <paramref name="to"/>.
		/// </summary>
		protected void AddConversionAlternative(TypeSignature from, TypeSignature to)
		{
			m_alternatives.Add(new KeyValuePair<TypeSignature, TypeSignature>(from, to));
		}
	}
}
