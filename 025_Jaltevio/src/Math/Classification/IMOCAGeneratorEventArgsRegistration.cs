/*
 * Implements IConversionRegistration with only a public parameterless constructor and no other
 * members of its own.
 */
using System;
using System.Runtime.CompilerServices;
using Jaltevio.Interop;
namespace Jaltevio.Math.Classification;
	internal class IMOCAGeneratorEventArgsRegistration : IConversionRegistration
	{
		public IMOCAGeneratorEventArgsRegistration()
		{
		}
	}
