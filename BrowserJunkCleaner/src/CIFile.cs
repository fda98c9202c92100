/*
 * Exposes the browser-junk component's COM connection-point events as ordinary .NET events. CIFile
 * joins IIFile with _IIFileEvents_Event, and ComEventInterface ties that event interface to
 * _IIFileEvents_EventProvider, which wraps the component as a connection point container. Each
 * handler added gets its own sink helper, advised on the _IIFileEvents connection point, and
 * removing the handler unadvises that sink. The provider finds the connection point on the first
 * add and drops it after the last remove, and a lock on the provider covers both steps.
 */
namespace BrowserJunkCleaner
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Coclass interface: the component's default interface with its events.
    /// </summary>
    [ComImport]
    [Guid("A9021037-739A-4829-B656-FD35DD31B7E3")]
    [CoClass(typeof(CIFileClass))]
    public interface CIFile : IIFile, _IIFileEvents_Event
    {
    }

    /// <summary>
    /// The events of _IIFileEvents as .NET events, carried by _IIFileEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_IIFileEvents), typeof(_IIFileEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IIFileEvents_Event
    {
        event _IIFileEvents_OnErrorEventHandler OnError;
        event _IIFileEvents_OnScanStartEventHandler OnScanStart;
        event _IIFileEvents_OnScaningItemChangedEventHandler OnScaningItemChanged;
        event _IIFileEvents_OnScanFinishEventHandler OnScanFinish;
        event _IIFileEvents_OnScanProgressEventHandler OnScanProgress;
        event _IIFileEvents_OnCleanStartEventHandler OnCleanStart;
        event _IIFileEvents_OnCleaningItemChangedEventHandler OnCleaningItemChanged;
        event _IIFileEvents_OnCleanFinishEventHandler OnCleanFinish;
        event _IIFileEvents_OnCleanProgressEventHandler OnCleanProgress;
    }

    /// <summary>
    /// Advises one sink helper per handler on the component's connection point, and unadvises it
    /// when the handler is removed.
    /// </summary>
    internal sealed class _IIFileEvents_EventProvider : _IIFileEvents_Event
    {
        /// <summary>
        /// Set at construction and used only in Add to look up the connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Advised sinks in the order they were added. It is null exactly when m_ConnectionPoint is
        /// null, because Add sets both together and Remove clears both together.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        public _IIFileEvents_EventProvider(object pCPC)
        {
            // If the object doesn't expose IConnectionPointContainer, this cast throws
            // InvalidCastException when the provider is built, not at the first add.
            m_ConnectionPointContainer = (IConnectionPointContainer)pCPC;
        }

        private void Add(Action<_IIFileEvents_SinkHelper> setDelegate)
        {
            lock (this)
            {
                // On the first handler, or the first after the list emptied, this finds the
                // connection point by the _IIFileEvents interface GUID and starts a fresh list.
                if (m_ConnectionPoint == null)
                {
                    Guid iid = typeof(_IIFileEvents).GUID;
                    m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
                    m_aEventSinkHelpers = new ArrayList();
                }
                _IIFileEvents_SinkHelper oSink = new _IIFileEvents_SinkHelper();
                // The sink is advised before its delegate is set, so an event raised in between
                // finds the field still unset. The cookie is stored on the sink so Remove can
                // unadvise it.
                m_ConnectionPoint.Advise(oSink, out oSink.m_dwCookie);
                setDelegate(oSink);
                m_aEventSinkHelpers.Add(oSink);
            }
        }

        private void Remove(Predicate<_IIFileEvents_SinkHelper> holds)
        {
            lock (this)
            {
                // A null list means no sink is advised, so there is nothing to unadvise.
                if (m_aEventSinkHelpers == null) return;
                foreach (_IIFileEvents_SinkHelper oSink in m_aEventSinkHelpers)
                {
                    // Only the first sink whose delegate equals the handler is removed, so a
                    // handler added twice needs two removals. Delegate equality compares target
                    // and method.
                    if (!holds(oSink)) continue;
                    // Changing the list inside foreach works here only because the loop returns
                    // right after, before the enumerator moves on.
                    m_aEventSinkHelpers.Remove(oSink);
                    m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                    // Once the last sink is gone, both fields are cleared, so the next Add looks
                    // up the connection point again.
                    if (m_aEventSinkHelpers.Count == 0)
                    {
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                    }
                    return;
                }
            }
        }

        public event _IIFileEvents_OnErrorEventHandler OnError
        {
            // Each add makes a new sink that carries only this one delegate, and its other
            // delegate fields stay unset.
            add { Add(s => s.m_OnErrorDelegate = value); }
            remove { Remove(s => value.Equals(s.m_OnErrorDelegate)); }
        }

        public event _IIFileEvents_OnScanStartEventHandler OnScanStart
        {
            add { Add(s => s.m_OnScanStartDelegate = value); }
            remove { Remove(s => value.Equals(s.m_OnScanStartDelegate)); }
        }

        public event _IIFileEvents_OnScaningItemChangedEventHandler OnScaningItemChanged
        {
            add { Add(s => s.m_OnScaningItemChangedDelegate = value); }
            remove { Remove(s => value.Equals(s.m_OnScaningItemChangedDelegate)); }
        }

        public event _IIFileEvents_OnScanFinishEventHandler OnScanFinish
        {
            add { Add(s => s.m_OnScanFinishDelegate = value); }
            remove { Remove(s => value.Equals(s.m_OnScanFinishDelegate)); }
        }

        public event _IIFileEvents_OnScanProgressEventHandler OnScanProgress
        {
            add { Add(s => s.m_OnScanProgressDelegate = value); }
            remove { Remove(s => value.Equals(s.m_OnScanProgressDelegate)); }
        }

        public event _IIFileEvents_OnCleanStartEventHandler OnCleanStart
        {
            add { Add(s => s.m_OnCleanStartDelegate = value); }
            remove { Remove(s => value.Equals(s.m_OnCleanStartDelegate)); }
        }

        public event _IIFileEvents_OnCleaningItemChangedEventHandler OnCleaningItemChanged
        {
            add { Add(s => s.m_OnCleaningItemChangedDelegate = value); }
            remove { Remove(s => value.Equals(s.m_OnCleaningItemChangedDelegate)); }
        }

        public event _IIFileEvents_OnCleanFinishEventHandler OnCleanFinish
        {
            add { Add(s => s.m_OnCleanFinishDelegate = value); }
            remove { Remove(s => value.Equals(s.m_OnCleanFinishDelegate)); }
        }

        public event _IIFileEvents_OnCleanProgressEventHandler OnCleanProgress
        {
            add { Add(s => s.m_OnCleanProgressDelegate = value); }
            remove { Remove(s => value.Equals(s.m_OnCleanProgressDelegate)); }
        }
    }
}
