using System.Runtime.InteropServices;
using Jaltevio.Interop;
using Jaltevio.ObjectSets.Image;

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
