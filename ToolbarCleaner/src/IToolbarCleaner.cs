/*
 * Declares the COM dual interface that managed code calls to start and abort scanning and cleaning
 * on a COM object. Each method is dispatched by its DispId, numbered one through four.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ToolbarCleaner
{
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	[Guid("AA5987BB-61F5-4E94-92DE-B6E2A9A761FF")]
	[ComImport]
	public interface IToolbarCleaner
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void ScaningStart();

		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ScaningAbort();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		void CleaningStart();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CleaningAbort();
	}
}
