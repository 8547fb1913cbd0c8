using System.Runtime.InteropServices;

namespace SavapiNET
{
	/// <summary>
	/// Defines the callback signature.
	/// </summary>
	/// <remarks>
	/// Do not change this file without specifying CallingConvention.Cdecl !
	/// </remarks>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	internal delegate int Callback(ref CallbackData data);
}
