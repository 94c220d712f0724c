/*
 * Declares nothing beyond a public parameterless constructor on top of IConversionRegistration.
 */
using System;
using System.Runtime.CompilerServices;
using Jaltevio.Interop;
namespace Jaltevio.Math.Classification;
	internal class ISFFSFeatureSelectorRegistration : IConversionRegistration
	{
		public ISFFSFeatureSelectorRegistration()
		{
		}
	}
