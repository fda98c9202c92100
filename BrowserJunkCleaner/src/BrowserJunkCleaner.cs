/*
 * Exposes a junk-file scanner to COM. Clients call CIFileClass through the dual IIFile interface,
 * and it reports back through the dispatch-only _IIFileEvents interface. The scan and clean
 * methods call the inherited StartScan and StartClean. The overridden Search chooses which folder
 * names to pass to AddFiles, one for each bit set in cleanModeMask. Handlers added to the class's
 * .NET events are handed to one lazily built event provider. Each _IIFileEvents_SinkHelper
 * implements _IIFileEvents by passing every call to the matching delegate field, when that field
 * is set.
 */
namespace BrowserJunkCleaner
{
    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface for this sink, and
    /// FHidden hides it from type-library browsers. When a delegate is unset, the matching method
    /// returns without doing anything, so a sink can handle only the events it cares about.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IIFileEvents_SinkHelper : BrowserJunkCleaner._IIFileEvents
    {
        /// <summary>
        /// There is one field per event method below, and each stays null until something assigns
        /// it. The method with the same name invokes the delegate with its arguments exactly as
        /// received.
        /// </summary>
        public BrowserJunkCleaner._IIFileEvents_OnErrorEventHandler m_OnErrorDelegate;
        public BrowserJunkCleaner._IIFileEvents_OnScanStartEventHandler m_OnScanStartDelegate;
        public BrowserJunkCleaner._IIFileEvents_OnScaningItemChangedEventHandler m_OnScaningItemChangedDelegate;
        public BrowserJunkCleaner._IIFileEvents_OnScanFinishEventHandler m_OnScanFinishDelegate;
        public BrowserJunkCleaner._IIFileEvents_OnScanProgressEventHandler m_OnScanProgressDelegate;
        public BrowserJunkCleaner._IIFileEvents_OnCleanStartEventHandler m_OnCleanStartDelegate;
        public BrowserJunkCleaner._IIFileEvents_OnCleaningItemChangedEventHandler m_OnCleaningItemChangedDelegate;
        public BrowserJunkCleaner._IIFileEvents_OnCleanFinishEventHandler m_OnCleanFinishDelegate;
        public BrowserJunkCleaner._IIFileEvents_OnCleanProgressEventHandler m_OnCleanProgressDelegate;
        /// <summary>
        /// The constructor sets this to 0, and no other code in this class changes it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The error code is passed on without being checked or translated. With no handler
        /// assigned, it is dropped.
        /// </summary>
        public void OnError(int error)
        {
            if ((m_OnErrorDelegate != null)) {
                m_OnErrorDelegate(error);
                return;
            }
        }

        public void OnScanStart()
        {
            if ((m_OnScanStartDelegate != null)) {
                m_OnScanStartDelegate();
                return;
            }
        }

        /// <summary>
        /// The item name and category go to the handler as received. Nothing here checks that
        /// itemCategory is one of the bit values Search uses.
        /// </summary>
        public void OnScaningItemChanged(string itemName, int itemCategory)
        {
            if ((m_OnScaningItemChangedDelegate != null)) {
                m_OnScaningItemChangedDelegate(itemName, itemCategory);
                return;
            }
        }

        /// <summary>
        /// isAbort is forwarded as given, so the handler, not this sink, decides what an aborted
        /// scan means.
        /// </summary>
        public void OnScanFinish(bool isAbort)
        {
            if ((m_OnScanFinishDelegate != null)) {
                m_OnScanFinishDelegate(isAbort);
                return;
            }
        }

        public void OnScanProgress(string curFileName)
        {
            if ((m_OnScanProgressDelegate != null)) {
                m_OnScanProgressDelegate(curFileName);
                return;
            }
        }

        public void OnCleanStart()
        {
            if ((m_OnCleanStartDelegate != null)) {
                m_OnCleanStartDelegate();
                return;
            }
        }

        public void OnCleaningItemChanged(string itemName, int itemCategory)
        {
            if ((m_OnCleaningItemChangedDelegate != null)) {
                m_OnCleaningItemChangedDelegate(itemName, itemCategory);
                return;
            }
        }

        public void OnCleanFinish(bool isAbort)
        {
            if ((m_OnCleanFinishDelegate != null)) {
                m_OnCleanFinishDelegate(isAbort);
                return;
            }
        }

        /// <summary>
        /// progress is forwarded as a raw int, and no range is enforced here.
        /// </summary>
        public void OnCleanProgress(int progress)
        {
            if ((m_OnCleanProgressDelegate != null)) {
                m_OnCleanProgressDelegate(progress);
                return;
            }
        }

        /// <summary>
        /// The constructor is internal, so only code in this assembly can create sinks. These
        /// assignments match the default values the fields would have anyway: null delegates and a
        /// cookie of 0.
        /// </summary>
        internal _IIFileEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnErrorDelegate = null;
            m_OnScanStartDelegate = null;
            m_OnScaningItemChangedDelegate = null;
            m_OnScanFinishDelegate = null;
            m_OnScanProgressDelegate = null;
            m_OnCleanStartDelegate = null;
            m_OnCleaningItemChangedDelegate = null;
            m_OnCleanFinishDelegate = null;
            m_OnCleanProgressDelegate = null;
        }
    }

    /// <summary>
    /// The component's coclass. ComSourceInterfaces names _IIFileEvents as the outgoing event
    /// interface, so events added through _IIFileEvents_Event are wired to sink helpers over
    /// connection points.
    /// </summary>
    [System.Runtime.InteropServices.ComSourceInterfaces("BrowserJunkCleaner._IIFileEvents\0\0")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.Guid("CB3A5067-4D6A-4ED1-8484-415A1D649932")]
    public class CIFileClass : CleanerComponents.JunkFileComponent<BrowserJunkCleaner._IIFileEvents>, BrowserJunkCleaner.IIFile, BrowserJunkCleaner.CIFile, BrowserJunkCleaner._IIFileEvents_Event
    {
        /// <summary>
        /// DispIds 1 to 4 and 25 match the IIFile declarations that late-bound callers use to reach
        /// these methods. Changing a number on only one side would send dispatch calls to the wrong
        /// member or to none.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        public virtual void ScaningStart()
        {
            StartScan();
        }

        [System.Runtime.InteropServices.DispId(2)]
        public virtual void ScaningAbort()
        {
            // ScaningAbort and CleaningAbort both set the same m_Abort flag, so they have the same
            // effect. Neither one waits for the work to stop or raises an event here.
            m_Abort = true;
        }

        [System.Runtime.InteropServices.DispId(3)]
        public virtual void CleaningStart()
        {
            StartClean();
        }

        [System.Runtime.InteropServices.DispId(4)]
        public virtual void CleaningAbort()
        {
            m_Abort = true;
        }

        [System.Runtime.InteropServices.DispId(25)]
        public virtual void ClearParams()
        {
            // With the mask at 0, no bit passes the test in Search, so a later scan passes no
            // folder to AddFiles until cleanModeMask is set again.
            cleanModeMask = 0;
        }

        /// <summary>
        /// Cache (8), cookies (16) and history (32): every file in the folders of the categories
        /// that cleanModeMask asks for.
        /// </summary>
        protected override void Search()
        {
            // The order of this array matters, because index i is tied to bit 8 << i. Reordering
            // the names would give each folder a different bit.
            string[] folders = { "INetCache", "INetCookies", "History" };
            for (int i = 0; i < folders.Length; i++)
            {
                // For example, with cleanModeMask = 24: at i = 0 the bit is 8 and 24 & 8 = 8, so
                // INetCache is added. At i = 1 the bit is 16, so INetCookies is added. At i = 2
                // the bit is 32 and 24 & 32 = 0, so History is skipped. Bits other than 8, 16 and
                // 32 are never tested.
                int bit = 8 << i;
                if ((cleanModeMask & bit) != 0)
                    AddFiles(Location("LOCALAPPDATA", "Microsoft", "Windows", folders[i]), file => bit);
            }
        }

        /// <summary>
        /// This stays null until the Events property first runs.
        /// </summary>
        private BrowserJunkCleaner._IIFileEvents_Event m_Events;

        /// <summary>
        /// Every event goes through the provider, built on this object as its connection point
        /// container, so the sink helpers carry them.
        /// </summary>
        private BrowserJunkCleaner._IIFileEvents_Event Events
        {
            // The provider is created on the first add or remove and reused afterwards. A later
            // remove therefore reaches the same provider that took the add.
            get { return m_Events ?? (m_Events = new BrowserJunkCleaner._IIFileEvents_EventProvider(this)); }
        }

        /// <summary>
        /// Each event only forwards add and remove to the provider, and this class keeps no handler
        /// list of its own. The same pattern repeats for all nine events.
        /// </summary>
        public event BrowserJunkCleaner._IIFileEvents_OnErrorEventHandler OnError
        {
            add { Events.OnError += value; }
            remove { Events.OnError -= value; }
        }

        public event BrowserJunkCleaner._IIFileEvents_OnScanStartEventHandler OnScanStart
        {
            add { Events.OnScanStart += value; }
            remove { Events.OnScanStart -= value; }
        }

        public event BrowserJunkCleaner._IIFileEvents_OnScaningItemChangedEventHandler OnScaningItemChanged
        {
            add { Events.OnScaningItemChanged += value; }
            remove { Events.OnScaningItemChanged -= value; }
        }

        public event BrowserJunkCleaner._IIFileEvents_OnScanFinishEventHandler OnScanFinish
        {
            add { Events.OnScanFinish += value; }
            remove { Events.OnScanFinish -= value; }
        }

        public event BrowserJunkCleaner._IIFileEvents_OnScanProgressEventHandler OnScanProgress
        {
            add { Events.OnScanProgress += value; }
            remove { Events.OnScanProgress -= value; }
        }

        public event BrowserJunkCleaner._IIFileEvents_OnCleanStartEventHandler OnCleanStart
        {
            add { Events.OnCleanStart += value; }
            remove { Events.OnCleanStart -= value; }
        }

        public event BrowserJunkCleaner._IIFileEvents_OnCleaningItemChangedEventHandler OnCleaningItemChanged
        {
            add { Events.OnCleaningItemChanged += value; }
            remove { Events.OnCleaningItemChanged -= value; }
        }

        public event BrowserJunkCleaner._IIFileEvents_OnCleanFinishEventHandler OnCleanFinish
        {
            add { Events.OnCleanFinish += value; }
            remove { Events.OnCleanFinish -= value; }
        }

        public event BrowserJunkCleaner._IIFileEvents_OnCleanProgressEventHandler OnCleanProgress
        {
            add { Events.OnCleanProgress += value; }
            remove { Events.OnCleanProgress -= value; }
        }
    }

    /// <summary>
    /// ComImport with this Guid declares an existing dual interface, so clients can call it through
    /// its vtable or by DispId through IDispatch. For the vtable, the order of members is the slot
    /// order, so reordering them changes which method a client reaches.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("A9021037-739A-4829-B656-FD35DD31B7E3")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface IIFile
    {
        /// <summary>
        /// InternalCall marks these as having no managed body, because calls go through the
        /// runtime's COM path.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(1)]
        void ScaningStart();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(2)]
        void ScaningAbort();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(3)]
        void CleaningStart();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(4)]
        void CleaningAbort();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(25)]
        void ClearParams();

        /// <summary>
        /// The properties use DispIds 5 to 11, which sit between the methods' 4 and 25. Search
        /// reads cleanModeMask, and Search only acts on bits 8, 16 and 32.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        int cleanModeMask { get; set; }

        /// <summary>
        /// FileNum and IsDelete are the only settable properties besides cleanModeMask. The others
        /// are read-only to COM clients.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        uint FileNum { get; set; }

        [System.Runtime.InteropServices.DispId(7)]
        string FilePath { get; }

        [System.Runtime.InteropServices.DispId(8)]
        ulong FileSize { get; }

        [System.Runtime.InteropServices.DispId(9)]
        ulong CommonSize { get; }

        [System.Runtime.InteropServices.DispId(10)]
        uint FilesCount { get; }

        [System.Runtime.InteropServices.DispId(11)]
        bool IsDelete { get; set; }
    }

    /// <summary>
    /// Outgoing event interface. InterfaceIsIDispatch makes it dispatch-only, so the component
    /// calls these methods by DispId through IDispatch and the sink's method names do not matter.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("B034FFA3-BFA0-46F9-BE48-DC5A69A3FE4E")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IIFileEvents
    {
        /// <summary>
        /// Sinks are called by these DispIds, so a sink method can be renamed safely but not
        /// renumbered. The numbers run from 100 to 200, and 140 and 190 are not used.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(100)]
        void OnError([System.Runtime.InteropServices.In()] int error);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(110)]
        void OnScanStart();

        /// <summary>
        /// MarshalAs BStr makes the item name cross as a COM BSTR, and the matching delegate
        /// repeats the same marshaling.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(120)]
        void OnScaningItemChanged(
                    [System.Runtime.InteropServices.In()]
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string itemName, 
                    [System.Runtime.InteropServices.In()] int itemCategory);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(130)]
        void OnScanFinish([System.Runtime.InteropServices.In()] bool isAbort);

        /// <summary>
        /// The parameter is named CurFileName here, while the sink names it curFileName. That
        /// difference does not matter, because dispatch goes by DispId and position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(150)]
        void OnScanProgress(
                    [System.Runtime.InteropServices.In()]
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string CurFileName);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(160)]
        void OnCleanStart();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(170)]
        void OnCleaningItemChanged(
                    [System.Runtime.InteropServices.In()]
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
                    string itemName, 
                    [System.Runtime.InteropServices.In()] int itemCategory);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(180)]
        void OnCleanFinish([System.Runtime.InteropServices.In()] bool isAbort);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(200)]
        void OnCleanProgress([System.Runtime.InteropServices.In()] int progress);
    }

    /// <summary>
    /// Each delegate mirrors one _IIFileEvents method with the same parameters and marshaling, so
    /// it can be stored in a sink field or used as an event type. ComVisible(false) keeps these
    /// delegates out of any exported type library.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IIFileEvents_OnCleanFinishEventHandler([System.Runtime.InteropServices.In()] bool isAbort);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IIFileEvents_OnCleanProgressEventHandler([System.Runtime.InteropServices.In()] int progress);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IIFileEvents_OnCleanStartEventHandler();

    /// <summary>
    /// This signature must stay identical to OnCleaningItemChanged, including the BStr name
    /// followed by the int category.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IIFileEvents_OnCleaningItemChangedEventHandler(
            [System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string itemName, 
            [System.Runtime.InteropServices.In()] int itemCategory);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IIFileEvents_OnErrorEventHandler([System.Runtime.InteropServices.In()] int error);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IIFileEvents_OnScanFinishEventHandler([System.Runtime.InteropServices.In()] bool isAbort);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IIFileEvents_OnScanProgressEventHandler(
            [System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string CurFileName);

    /// <summary>
    /// OnScanStart carries no arguments, like OnCleanStart, so a handler only learns that the phase
    /// began.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IIFileEvents_OnScanStartEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IIFileEvents_OnScaningItemChangedEventHandler(
            [System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string itemName, 
            [System.Runtime.InteropServices.In()] int itemCategory);
}
