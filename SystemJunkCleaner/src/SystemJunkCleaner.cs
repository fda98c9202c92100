/*
 * Implements the system junk cleaner as a COM class that finds files by category and reports its
 * work through _IJunkFileEvents. Callers set cleanModeMask and searchModeMask, add patterns and
 * enable drives, then call ScaningStart or CleaningStart, which hand off to StartScan and
 * StartClean of the base JunkFileComponent. Search and Skip override the base's hooks. Search
 * turns each cleanModeMask bit into folders to list, each with a per-file selector that returns
 * the file's category bit or 0. Skip filters files by attribute. Events pass through
 * _IJunkFileEvents_EventProvider to one _IJunkFileEvents_SinkHelper per handler, which calls the
 * delegate.
 */
namespace SystemJunkCleaner
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using CleanerComponents;

    /// <summary>
    /// The system junk cleaner: temporary files, recent documents, application junk, logs,
    /// network and printer shortcuts, thumbnail caches, old restore points, and files on the
    /// enabled drives that fit the patterns given.
    /// </summary>
    [ComSourceInterfaces("SystemJunkCleaner._IJunkFileEvents\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CJunkFileClass : JunkFileComponent<_IJunkFileEvents>, _IJunkFileEvents_Event
    {
        /// <summary>
        /// The drive list that the drive scan in Search draws on. The searchFolder properties read
        /// and set it.
        /// </summary>
        private readonly SearchFolders m_SearchFolders = new SearchFolders();
        /// <summary>
        /// Patterns in the order they were set, with duplicates kept. Only ClearParams empties it.
        /// </summary>
        private readonly List<string> m_Patterns = new List<string>();

        /// <summary>
        /// 1 skips read-only files, 2 hidden ones, 4 system ones; 8 also lists the zero-length
        /// files met on the drives.
        /// </summary>
        public int searchModeMask { get; set; }

        /// <summary>
        /// Each value set adds a pattern, such as "*.tmp", that bit 128 of cleanModeMask looks for
        /// on the enabled drives.
        /// </summary>
        public string searchFileExtentionPath
        {
            // Write-only: each assignment appends rather than replaces, so setting "*.tmp" and
            // then "*.bak" leaves both.
            set { m_Patterns.Add(value); }
        }

        public uint searchFoldersCount { get { return m_SearchFolders.Count; } }

        public uint searchFolderNum
        {
            get { return m_SearchFolders.Num; }
            set { m_SearchFolders.Num = value; }
        }

        public string searchFolderPath { get { return m_SearchFolders.Path; } }

        public bool searchFolderEnable
        {
            get { return m_SearchFolders.Enable; }
            set { m_SearchFolders.Enable = value; }
        }

        public void ClearParams()
        {
            // Resets both masks and the patterns, but leaves the drives enabled in m_SearchFolders
            // untouched.
            cleanModeMask = 0;
            searchModeMask = 0;
            m_Patterns.Clear();
        }

        /// <summary>
        /// Scan and clean each start through the base's StartScan and StartClean. This class adds
        /// nothing before or after them.
        /// </summary>
        public void ScaningStart() { StartScan(); }

        /// <summary>
        /// Both aborts set the same m_Abort flag and return at once, without waiting for a run to
        /// stop.
        /// </summary>
        public void ScaningAbort() { m_Abort = true; }

        public void CleaningStart() { StartClean(); }

        public void CleaningAbort() { m_Abort = true; }

        protected override bool Skip(FileInfo file)
        {
            // Builds an attribute set from mask bits 1, 2 and 4, then returns true when the file
            // has any of them. With searchModeMask 0 the set is empty and this always returns
            // false. For example, mask 5 gives ReadOnly | System, so a file that is only hidden
            // returns false and a read-only one returns true.
            FileAttributes skipped = 0;
            if ((searchModeMask & 1) != 0) skipped |= FileAttributes.ReadOnly;
            if ((searchModeMask & 2) != 0) skipped |= FileAttributes.Hidden;
            if ((searchModeMask & 4) != 0) skipped |= FileAttributes.System;
            return (file.Attributes & skipped) != 0;
        }

        protected override void Search()
        {
            // Each AddAll call does nothing unless cleanModeMask has its bit. Bit 8 covers
            // Path.GetTempPath() and the windir Temp location, 16 the Recent folder, and 32 the
            // CrashDumps and WER locations.
            AddAll(8, Path.GetTempPath(), Location("windir", "Temp"));
            AddAll(16, Location("APPDATA", "Microsoft", "Windows", "Recent"));
            AddAll(32, Location("LOCALAPPDATA", "CrashDumps"), Location("LOCALAPPDATA", "Microsoft", "Windows", "WER"));
            // Bits 64 and 1024 filter by name, so they pass AddFiles a selector instead of using
            // AddAll. Only *.log in windir and thumbcache_*.db under Explorer return their bit;
            // every other file gets 0.
            if ((cleanModeMask & 64) != 0)
                AddFiles(Location("windir"), file => Fits(file.Name, "*.log") ? 64 : 0);
            AddAll(256, Location("APPDATA", "Microsoft", "Windows", "Network Shortcuts"));
            AddAll(512, Location("APPDATA", "Microsoft", "Windows", "Printer Shortcuts"));
            if ((cleanModeMask & 1024) != 0)
                AddFiles(Location("LOCALAPPDATA", "Microsoft", "Windows", "Explorer"), file => Fits(file.Name, "thumbcache_*.db") ? 1024 : 0);
            // Old restore points are listed one folder at a time, with every file in them tagged
            // 2048.
            if ((cleanModeMask & 2048) != 0)
                foreach (string point in OldRestorePoints()) AddAll(2048, point);
            // The drive scan runs when bit 128 or bit 1024 is set, because Thumbs.db files for
            // 1024 are also looked for on the drives. OnDrive decides each file.
            if ((cleanModeMask & (128 | 1024)) != 0)
                foreach (string drive in m_SearchFolders.Enabled()) AddFiles(drive, OnDrive);
        }

        /// <summary>
        /// Lists every file in the folders when cleanModeMask has the bit.
        /// </summary>
        private void AddAll(int bit, params string[] folders)
        {
            // AddAll lists nothing when its bit is clear, so Search can call it for every category
            // without checking first.
            if ((cleanModeMask & bit) == 0) return;
            // The lambda captures bit, so every file in these folders is reported with that one
            // category.
            foreach (string folder in folders) AddFiles(folder, file => bit);
        }

        /// <summary>
        /// Per-file selector for the drive scan, where the first match wins. For example, with
        /// cleanModeMask 1024 | 128 and pattern "*.tmp": a name that Fits "Thumbs.db" gives 1024,
        /// a.tmp gives 128, and an empty b.txt gives 128 only if searchModeMask has bit 8,
        /// otherwise 0.
        /// </summary>
        private int OnDrive(FileInfo file)
        {
            if ((cleanModeMask & 1024) != 0 && Fits(file.Name, "Thumbs.db")) return 1024;
            if ((cleanModeMask & 128) != 0 && m_Patterns.Exists(pattern => Fits(file.Name, pattern))) return 128;
            return (searchModeMask & 8) != 0 && file.Length == 0 ? 128 : 0;
        }

        /// <summary>
        /// Every restore point folder but the newest under System Volume Information on the drive
        /// that holds windir.
        /// </summary>
        private static IEnumerable<string> OldRestorePoints()
        {
            // Without windir there is no drive to look on, so the method yields nothing.
            string windir = Environment.GetEnvironmentVariable("windir");
            if (windir == null) return new string[0];
            // GetDirectoryName of windir gives its parent. For C:\Windows that is C:\, so the
            // store is C:\System Volume Information.
            DirectoryInfo store = new DirectoryInfo(Path.Combine(Path.GetDirectoryName(windir), "System Volume Information"));
            if (!store.Exists) return new string[0];
            // GetDirectories runs now and throws here if the folder can't be listed, while the
            // ordering runs later when Search enumerates. Folders are sorted newest first by last
            // write time, and Skip(1) drops the newest. For example, folders written Mon, Wed and
            // Tue give Tue then Mon, and a single folder gives none.
            return store.GetDirectories().OrderByDescending(point => point.LastWriteTimeUtc).Skip(1).Select(point => point.FullName);
        }

        /// <summary>
        /// Created on first use by Events and kept for the life of the object.
        /// </summary>
        private _IJunkFileEvents_Event m_Events;

        /// <summary>
        /// Every event goes through the provider, built on this object as its connection point
        /// container, so the sink helpers carry them.
        /// </summary>
        private _IJunkFileEvents_Event Events
        {
            // A remove before any add still builds the provider.
            get { return m_Events ?? (m_Events = new _IJunkFileEvents_EventProvider(this)); }
        }

        public event _IJunkFileEvents_OnErrorEventHandler OnError
        {
            // Each accessor only forwards to the provider's explicit interface event, which passes
            // the delegate to its add_ or remove_ method.
            add { Events.OnError += value; }
            remove { Events.OnError -= value; }
        }

        public event _IJunkFileEvents_OnScanStartEventHandler OnScanStart
        {
            add { Events.OnScanStart += value; }
            remove { Events.OnScanStart -= value; }
        }

        public event _IJunkFileEvents_OnScaningItemChangedEventHandler OnScaningItemChanged
        {
            add { Events.OnScaningItemChanged += value; }
            remove { Events.OnScaningItemChanged -= value; }
        }

        public event _IJunkFileEvents_OnScanFinishEventHandler OnScanFinish
        {
            add { Events.OnScanFinish += value; }
            remove { Events.OnScanFinish -= value; }
        }

        public event _IJunkFileEvents_OnScanProgressEventHandler OnScanProgress
        {
            add { Events.OnScanProgress += value; }
            remove { Events.OnScanProgress -= value; }
        }

        public event _IJunkFileEvents_OnCleanStartEventHandler OnCleanStart
        {
            add { Events.OnCleanStart += value; }
            remove { Events.OnCleanStart -= value; }
        }

        public event _IJunkFileEvents_OnCleaningItemChangedEventHandler OnCleaningItemChanged
        {
            add { Events.OnCleaningItemChanged += value; }
            remove { Events.OnCleaningItemChanged -= value; }
        }

        public event _IJunkFileEvents_OnCleanFinishEventHandler OnCleanFinish
        {
            add { Events.OnCleanFinish += value; }
            remove { Events.OnCleanFinish -= value; }
        }

        public event _IJunkFileEvents_OnCleanProgressEventHandler OnCleanProgress
        {
            add { Events.OnCleanProgress += value; }
            remove { Events.OnCleanProgress -= value; }
        }
    }

    /// <summary>
    /// Receives the component's event calls for one advised handler. Its fields are public so the
    /// provider can set a delegate and store the Advise cookie.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IJunkFileEvents_SinkHelper : SystemJunkCleaner._IJunkFileEvents
    {
        public SystemJunkCleaner._IJunkFileEvents_OnErrorEventHandler m_OnErrorDelegate;
        public SystemJunkCleaner._IJunkFileEvents_OnScanStartEventHandler m_OnScanStartDelegate;
        public SystemJunkCleaner._IJunkFileEvents_OnScaningItemChangedEventHandler m_OnScaningItemChangedDelegate;
        public SystemJunkCleaner._IJunkFileEvents_OnScanFinishEventHandler m_OnScanFinishDelegate;
        public SystemJunkCleaner._IJunkFileEvents_OnScanProgressEventHandler m_OnScanProgressDelegate;
        public SystemJunkCleaner._IJunkFileEvents_OnCleanStartEventHandler m_OnCleanStartDelegate;
        public SystemJunkCleaner._IJunkFileEvents_OnCleaningItemChangedEventHandler m_OnCleaningItemChangedDelegate;
        public SystemJunkCleaner._IJunkFileEvents_OnCleanFinishEventHandler m_OnCleanFinishDelegate;
        public SystemJunkCleaner._IJunkFileEvents_OnCleanProgressEventHandler m_OnCleanProgressDelegate;
        /// <summary>
        /// The cookie returned by IConnectionPoint.Advise. Unadvise needs it to detach this sink.
        /// </summary>
        public int m_dwCookie;

        public void OnError(int error)
        {
            // The null check keeps a missing handler from throwing back into native code, which
            // would surface to the component as a failed call.
            if ((m_OnErrorDelegate != null)) {
                m_OnErrorDelegate(error);
                return;
            }
        }

        /// <summary>
        /// Works the same way as OnError: a sink without this delegate ignores the call.
        /// </summary>
        public void OnScanStart()
        {
            if ((m_OnScanStartDelegate != null)) {
                m_OnScanStartDelegate();
                return;
            }
        }

        /// <summary>
        /// itemName arrives as a BSTR marshaled to a string, and both values pass straight to the
        /// handler.
        /// </summary>
        public void OnScaningItemChanged(string itemName, int itemCategory)
        {
            if ((m_OnScaningItemChangedDelegate != null)) {
                m_OnScaningItemChangedDelegate(itemName, itemCategory);
                return;
            }
        }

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
        /// progress is passed through unchanged, and no range is checked here.
        /// </summary>
        public void OnCleanProgress(int progress)
        {
            if ((m_OnCleanProgressDelegate != null)) {
                m_OnCleanProgressDelegate(progress);
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the provider, can create sinks. Every
        /// delegate starts null and the cookie starts at 0 until Advise sets it.
        /// </summary>
        internal _IJunkFileEvents_SinkHelper()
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
    /// The source interface the component calls through IDispatch. The DispId on each method, not
    /// its position or name, selects which sink method Invoke runs, so these numbers have to match
    /// the ones the component raises.
    /// </summary>
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("089439B6-FDBE-4A74-B7B9-31BEC78DEB2E")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IJunkFileEvents
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(100)]
        void OnError([System.Runtime.InteropServices.In()] int error);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(110)]
        void OnScanStart();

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
    /// Handler types for the events. Each signature matches its _IJunkFileEvents method so the sink
    /// can pass the arguments on unchanged, and ComVisible(false) keeps these types out of what COM
    /// sees.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IJunkFileEvents_OnCleanFinishEventHandler([System.Runtime.InteropServices.In()] bool isAbort);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IJunkFileEvents_OnCleanProgressEventHandler([System.Runtime.InteropServices.In()] int progress);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IJunkFileEvents_OnCleanStartEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IJunkFileEvents_OnCleaningItemChangedEventHandler(
            [System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string itemName, 
            [System.Runtime.InteropServices.In()] int itemCategory);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IJunkFileEvents_OnErrorEventHandler([System.Runtime.InteropServices.In()] int error);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IJunkFileEvents_OnScanFinishEventHandler([System.Runtime.InteropServices.In()] bool isAbort);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IJunkFileEvents_OnScanProgressEventHandler(
            [System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string CurFileName);

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IJunkFileEvents_OnScanStartEventHandler();

    [System.Runtime.InteropServices.ComVisible(false)]
    public delegate void _IJunkFileEvents_OnScaningItemChangedEventHandler(
            [System.Runtime.InteropServices.In()]
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] 
            string itemName, 
            [System.Runtime.InteropServices.In()] int itemCategory);
}
