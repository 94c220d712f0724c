/*
 * Implements IConversionRegistration with no members of its own beyond an empty public
 * constructor.
 */
using global::Jaltevio.Interop;
using global::System;
using global::System.Runtime.InteropServices;

namespace Jaltevio.Images.Color;

internal class IColorSpaceDictionaryRegistration : IConversionRegistration
{
	public IColorSpaceDictionaryRegistration()
	{
	}
}
