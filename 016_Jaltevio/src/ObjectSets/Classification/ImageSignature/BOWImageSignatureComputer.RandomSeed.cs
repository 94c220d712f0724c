using System.Runtime.InteropServices;
using Jaltevio.Interop;

namespace Jaltevio.ObjectSets.Classification.ImageSignature
{
	public partial class BOWImageSignatureComputer : 
		IBOWImageSignatureComputer
	{
		/// <exclude/>
        [DllImport("Jaltevio.OCV.dll", EntryPoint = "SetRandomSeed")]
		public static extern void SetRandomSeed(ulong seed);

	}
}
