using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace CleanerComponents
{
    /// <summary>
    /// What the native side of every component shares: the one connection point that its event
    /// provider advises sink helpers on, the delivery of events to them, and the worker thread that
    /// scans and cleans. TSink is the component's event interface.
    /// </summary>
    public abstract class Component<TSink> : IConnectionPointContainer, IConnectionPoint where TSink : class
    {
        private readonly Dictionary<int, TSink> m_Sinks = new Dictionary<int, TSink>();
        private int m_LastCookie;
        /// <summary>
        /// Captured when an operation starts; events are sent through it, or raised on the calling
        /// thread when there is none.
        /// </summary>
        private SynchronizationContext m_Context;
        /// <summary>
        /// Set by the abort methods; the worker checks it between items.
        /// </summary>
        protected volatile bool m_Abort;

        void IConnectionPointContainer.EnumConnectionPoints(out IEnumConnectionPoints ppEnum) { throw new NotSupportedException(); }

        void IConnectionPointContainer.FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) { ppCP = this; }

        void IConnectionPoint.GetConnectionInterface(out Guid pIID) { pIID = typeof(TSink).GUID; }

        void IConnectionPoint.GetConnectionPointContainer(out IConnectionPointContainer ppCPC) { ppCPC = this; }

        void IConnectionPoint.EnumConnections(out IEnumConnections ppEnum) { throw new NotSupportedException(); }

        void IConnectionPoint.Advise(object pUnkSink, out int pdwCookie)
        {
            lock (m_Sinks)
            {
                pdwCookie = ++m_LastCookie;
                m_Sinks.Add(pdwCookie, (TSink)pUnkSink);
            }
        }

        void IConnectionPoint.Unadvise(int dwCookie)
        {
            lock (m_Sinks) m_Sinks.Remove(dwCookie);
        }

        /// <summary>
        /// Calls the event method of that name on every advised sink, as the native side calls it
        /// through IDispatch.
        /// </summary>
        protected void Raise(string name, params object[] args)
        {
            System.Reflection.MethodInfo method = typeof(TSink).GetMethod(name);
            List<TSink> sinks;
            lock (m_Sinks) sinks = new List<TSink>(m_Sinks.Values);
            SendOrPostCallback call = delegate
            {
                foreach (TSink sink in sinks) method.Invoke(sink, args);
            };
            if (m_Context != null) m_Context.Send(call, null);
            else call(null);
        }

        /// <summary>
        /// Runs a scan or a clean on a worker thread.
        /// </summary>
        protected void Run(ThreadStart work)
        {
            m_Abort = false;
            m_Context = SynchronizationContext.Current;
            new Thread(work) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Every file under dir at any depth, until an abort. Links and junctions are not followed,
        /// and a folder that cannot be read is passed over.
        /// </summary>
        protected IEnumerable<FileInfo> FilesUnder(string dir)
        {
            if (dir == null || !Directory.Exists(dir)) yield break;
            Stack<DirectoryInfo> folders = new Stack<DirectoryInfo>();
            folders.Push(new DirectoryInfo(dir));
            while (folders.Count > 0 && !m_Abort)
            {
                DirectoryInfo folder = folders.Pop();
                FileSystemInfo[] entries;
                try { entries = folder.GetFileSystemInfos(); }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { continue; }
                foreach (FileSystemInfo entry in entries)
                {
                    if (m_Abort) yield break;
                    if (entry is FileInfo) yield return (FileInfo)entry;
                    else if ((entry.Attributes & FileAttributes.ReparsePoint) == 0) folders.Push((DirectoryInfo)entry);
                }
            }
        }
    }
}
