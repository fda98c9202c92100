/*
 * Declares the .NET event interface for _IJunkFileEvents, plus the part of
 * _IJunkFileEvents_EventProvider that releases sinks and implements those events.
 * ComEventInterface ties the interface to the provider. Handlers added through CJunkFileClass
 * therefore reach the explicit event accessors here, which pass each delegate to the matching add_
 * or remove_ method. Finalize is the teardown: it unadvises every sink still left on the
 * connection point.
 */
namespace SystemJunkCleaner
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The other part of the provider: the Finalize that its Dispose calls, and the events of
    /// _IJunkFileEvents_Event over its add_ and remove_ methods.
    /// </summary>
    [ComEventInterface(typeof(_IJunkFileEvents), typeof(_IJunkFileEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IJunkFileEvents_Event
    {
        /// <summary>
        /// CJunkFileClass implements these same nine events by forwarding to the provider through
        /// this interface.
        /// </summary>
        event _IJunkFileEvents_OnErrorEventHandler OnError;
        event _IJunkFileEvents_OnScanStartEventHandler OnScanStart;
        event _IJunkFileEvents_OnScaningItemChangedEventHandler OnScaningItemChanged;
        event _IJunkFileEvents_OnScanFinishEventHandler OnScanFinish;
        event _IJunkFileEvents_OnScanProgressEventHandler OnScanProgress;
        event _IJunkFileEvents_OnCleanStartEventHandler OnCleanStart;
        event _IJunkFileEvents_OnCleaningItemChangedEventHandler OnCleaningItemChanged;
        event _IJunkFileEvents_OnCleanFinishEventHandler OnCleanFinish;
        event _IJunkFileEvents_OnCleanProgressEventHandler OnCleanProgress;
    }

    internal sealed partial class _IJunkFileEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink helper that is still advised. A plain method, not a destructor:
        /// Dispose calls it by name.
        /// </summary>
#pragma warning disable CS0465
        private void Finalize()
#pragma warning restore CS0465
        {
            // Monitor.Enter with Exit in finally is what lock(this) expands to. The teardown is
            // therefore serialized with any other code locking on the provider, and the monitor is
            // released even if Unadvise throws.
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null connection point means nothing is advised, so a second call, or a call
                // before any add, does nothing.
                if (m_ConnectionPoint != null)
                {
                    // Every cookie is unadvised before the fields are cleared. If one Unadvise
                    // throws, the fields stay set and the later sinks stay advised.
                    foreach (_IJunkFileEvents_SinkHelper oSink in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                    // Both fields are cleared together, so neither keeps pointing at a connection
                    // that has been torn down.
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The implementation is explicit: the provider's own surface has add_OnError and
        /// remove_OnError, and these accessors only forward the delegate to them.
        /// </summary>
        event _IJunkFileEvents_OnErrorEventHandler _IJunkFileEvents_Event.OnError
        {
            add { add_OnError(value); }
            remove { remove_OnError(value); }
        }

        event _IJunkFileEvents_OnScanStartEventHandler _IJunkFileEvents_Event.OnScanStart
        {
            add { add_OnScanStart(value); }
            remove { remove_OnScanStart(value); }
        }

        event _IJunkFileEvents_OnScaningItemChangedEventHandler _IJunkFileEvents_Event.OnScaningItemChanged
        {
            add { add_OnScaningItemChanged(value); }
            remove { remove_OnScaningItemChanged(value); }
        }

        event _IJunkFileEvents_OnScanFinishEventHandler _IJunkFileEvents_Event.OnScanFinish
        {
            add { add_OnScanFinish(value); }
            remove { remove_OnScanFinish(value); }
        }

        event _IJunkFileEvents_OnScanProgressEventHandler _IJunkFileEvents_Event.OnScanProgress
        {
            add { add_OnScanProgress(value); }
            remove { remove_OnScanProgress(value); }
        }

        event _IJunkFileEvents_OnCleanStartEventHandler _IJunkFileEvents_Event.OnCleanStart
        {
            add { add_OnCleanStart(value); }
            remove { remove_OnCleanStart(value); }
        }

        event _IJunkFileEvents_OnCleaningItemChangedEventHandler _IJunkFileEvents_Event.OnCleaningItemChanged
        {
            add { add_OnCleaningItemChanged(value); }
            remove { remove_OnCleaningItemChanged(value); }
        }

        event _IJunkFileEvents_OnCleanFinishEventHandler _IJunkFileEvents_Event.OnCleanFinish
        {
            add { add_OnCleanFinish(value); }
            remove { remove_OnCleanFinish(value); }
        }

        event _IJunkFileEvents_OnCleanProgressEventHandler _IJunkFileEvents_Event.OnCleanProgress
        {
            add { add_OnCleanProgress(value); }
            remove { remove_OnCleanProgress(value); }
        }
    }
}
