using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ToolbarCleaner
{
	/// <summary>
	/// Runtime-callable wrapper for the native class; the GUID must match the registered coclass or
	/// creation fails.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[ComSourceInterfaces("ToolbarCleaner._IToolbarCleanerEvents\0\0")]
	[Guid("AAEEC235-3E42-4FE3-A1BD-9E71B07E1BFF")]
	[ComImport]
	public class CToolbarCleanerClass : IToolbarCleaner, CToolbarCleaner, _IToolbarCleanerEvents_Event
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void ScaningStart();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void ScaningAbort();

		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CleaningStart();

		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CleaningAbort();
	}
}
