/*
 * Adds a ClassifierReader to the global readers once, on first use of the class; Initialize and
 * Terminate are empty.
 */
using System.Windows.Forms;
using Jaltevio.System;
using Jaltevio.IO;

namespace Jaltevio.ObjectSets.Classification
{
	public class Library : ILibrary
	{
		static Library()
		{
			Jaltevio.IO.Globals.Readers.Add(new ClassifierReader());
		}

		#region ILibrary Members

        public void Initialize()
		{
		}

		public void Terminate()
		{
		}

		#endregion
	}
}
