#pragma warning disable CS1591

namespace EmptyFolderCleaner
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUIDs on these types identify the registered native interfaces and class; changing them
    /// breaks activation and casting.
    /// </summary>
    [GuidAttribute("931A1177-61F5-4E94-92DE-B6E2A9A7617B")]
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((System.Int16)(4160)))]
    public interface IEmptyFolder
    {
        
        [DispIdAttribute(((int)(1)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ScaningStart();
        
        [DispIdAttribute(((int)(2)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void ScaningAbort();
        
        [DispIdAttribute(((int)(3)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void CleaningStart();
        
        [DispIdAttribute(((int)(4)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void CleaningAbort();
    }
    
    [GuidAttribute("DB1FF145-0E4C-4B9A-8C9F-97CC6632DF1E")]
    [TypeLibTypeAttribute(((System.Int16)(4096)))]
    [ComImportAttribute()]
    [InterfaceTypeAttribute(((System.Int16)(2)))]
    public interface _IEmptyFolderEvents
    {
        
        /// <summary>
        /// The error code is passed through unchanged; its meaning is defined by the native
        /// component.
        /// </summary>
        [DispIdAttribute(((int)(10)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnError([InAttribute()] int error);
        
        [DispIdAttribute(((int)(20)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnProgress([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string itemName, [InAttribute()] int Progress);
        
        [DispIdAttribute(((int)(30)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnItemChanged([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string itemName, [InAttribute()] int index);
        
        [DispIdAttribute(((int)(40)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnScaningStart();
        
        [DispIdAttribute(((int)(50)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnScaningFinish([InAttribute()] bool Abort);
        
        [DispIdAttribute(((int)(60)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnCleaningStart();
        
        [DispIdAttribute(((int)(70)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnCleaningFinish([InAttribute()] bool Abort);
    }
    
    /// <summary>
    /// The double null terminator ends the list of source interface names; the runtime uses it to
    /// find the event interface whose calls the native object raises.
    /// </summary>
    [ComSourceInterfacesAttribute("EmptyFolderCleaner._IEmptyFolderEvents\0\0")]
    [GuidAttribute("4B62B8C9-3E42-4FE3-A1BD-9E71B07E1B07")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComImportAttribute()]
    [TypeLibTypeAttribute(((System.Int16)(2)))]
    public class CEmptyFolderClass : IEmptyFolder, CEmptyFolder, _IEmptyFolderEvents_Event
    {
        
        [DispIdAttribute(((int)(1)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ScaningStart();
        
        [DispIdAttribute(((int)(2)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ScaningAbort();
        
        [DispIdAttribute(((int)(3)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void CleaningStart();
        
        [DispIdAttribute(((int)(4)))]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void CleaningAbort();
    }
    
    /// <summary>
    /// Receives the native object's event calls and forwards each to the managed delegate stored in
    /// it; a call with no delegate assigned is dropped silently.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class _IEmptyFolderEvents_SinkHelper : _IEmptyFolderEvents
    {
        public _IEmptyFolderEvents_OnErrorEventHandler m_OnErrorDelegate;
        public _IEmptyFolderEvents_OnProgressEventHandler m_OnProgressDelegate;
        public _IEmptyFolderEvents_OnItemChangedEventHandler m_OnItemChangedDelegate;
        public _IEmptyFolderEvents_OnScaningStartEventHandler m_OnScaningStartDelegate;
        public _IEmptyFolderEvents_OnScaningFinishEventHandler m_OnScaningFinishDelegate;
        public _IEmptyFolderEvents_OnCleaningStartEventHandler m_OnCleaningStartDelegate;
        public _IEmptyFolderEvents_OnCleaningFinishEventHandler m_OnCleaningFinishDelegate;
        /// <summary>
        /// Connection cookie for this sink; zero means it is not connected, and the same value is
        /// needed to disconnect it later.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Runs on whatever thread the native object raises the event from, so handlers that touch
        /// the UI must marshal back themselves.
        /// </summary>
        public void OnError(int error)
        {
            if ((this.m_OnErrorDelegate != null))
            {
                this.m_OnErrorDelegate(error);
                return;
            }
        }
        
        public void OnProgress(string itemName, int progress)
        {
            if ((this.m_OnProgressDelegate != null))
            {
                this.m_OnProgressDelegate(itemName, progress);
                return;
            }
        }
        
        public void OnItemChanged(string itemName, int index)
        {
            if ((this.m_OnItemChangedDelegate != null))
            {
                this.m_OnItemChangedDelegate(itemName, index);
                return;
            }
        }
        
        public void OnScaningStart()
        {
            if ((this.m_OnScaningStartDelegate != null))
            {
                this.m_OnScaningStartDelegate();
                return;
            }
        }
        
        public void OnScaningFinish(bool abort)
        {
            if ((this.m_OnScaningFinishDelegate != null))
            {
                this.m_OnScaningFinishDelegate(abort);
                return;
            }
        }
        
        public void OnCleaningStart()
        {
            if ((this.m_OnCleaningStartDelegate != null))
            {
                this.m_OnCleaningStartDelegate();
                return;
            }
        }
        
        public void OnCleaningFinish(bool abort)
        {
            if ((this.m_OnCleaningFinishDelegate != null))
            {
                this.m_OnCleaningFinishDelegate(abort);
                return;
            }
        }
        
        /// <summary>
        /// Internal constructor, so only code in this assembly creates sinks; every delegate starts
        /// null and every event is ignored until one is set.
        /// </summary>
        internal _IEmptyFolderEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnErrorDelegate = null;
            this.m_OnProgressDelegate = null;
            this.m_OnItemChangedDelegate = null;
            this.m_OnScaningStartDelegate = null;
            this.m_OnScaningFinishDelegate = null;
            this.m_OnCleaningStartDelegate = null;
            this.m_OnCleaningFinishDelegate = null;
        }
    }
    
    /// <summary>
    /// Not COM visible: these delegates exist only on the managed side to carry the event arguments
    /// from the sink to subscribers.
    /// </summary>
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnErrorEventHandler([InAttribute()] int error);
    
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnProgressEventHandler([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string itemName, [InAttribute()] int Progress);
    
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnItemChangedEventHandler([MarshalAs(UnmanagedType.BStr)] [InAttribute()] string itemName, [InAttribute()] int index);
    
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnScaningStartEventHandler();
    
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnScaningFinishEventHandler([InAttribute()] bool Abort);
    
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnCleaningStartEventHandler();
    
    [ComVisibleAttribute(false)]
    public delegate void _IEmptyFolderEvents_OnCleaningFinishEventHandler([InAttribute()] bool Abort);
}
#pragma warning restore CS1591
