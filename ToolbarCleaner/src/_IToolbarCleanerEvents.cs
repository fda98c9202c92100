/*
 * Declares the dispatch-only outgoing interface the COM object calls to report errors, progress,
 * item changes and the start and finish of scanning and cleaning. A sink implementing it receives
 * each call by the DispId listed here.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ToolbarCleaner
{
	[Guid("AA02D3EF-0E4C-4B9A-8C9F-97CC6632DFFF")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _IToolbarCleanerEvents
	{
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnError([In] int error);

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnProgress([In][MarshalAs(UnmanagedType.BStr)] string itemName, [In] int Progress);

		/// <summary>
		/// Reports an item by unsigned index and carries no further data about it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(30)]
		void OnItemChanged([In] uint index);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(40)]
		void OnScaningStart();

		/// <summary>
		/// The Abort flag travels unchanged to whatever handler the sink holds.
		/// </summary>
		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnScaningFinish([In] bool Abort);

		[DispId(60)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void OnCleaningStart();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(70)]
		void OnCleaningFinish([In] bool Abort);
	}
}
