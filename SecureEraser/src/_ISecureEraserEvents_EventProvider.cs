/*
 * Lets managed code subscribe to the events a native COM component raises through its
 * _ISecureEraserEvents outgoing interface, using the standard connection-point mechanism. On the
 * first subscription, the container passed to the constructor is asked for that interface's
 * connection point. Every add_ method then creates its own _ISecureEraserEvents_SinkHelper,
 * advises it on that point, and records on the helper the returned cookie and the one delegate it
 * carries, keeping the helper in a shared list. The matching remove_ method finds the first helper
 * whose delegate for that event equals the handler and unadvises it by cookie; once the last
 * helper is gone it releases the connection point, so the next add starts over. All add and remove
 * calls lock on the provider instance and so run one at a time against each other.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace SecureEraser
{

    #region _ISecureEraserEvents_EventProvider implementation
    internal sealed partial class _ISecureEraserEvents_EventProvider : _ISecureEraserEvents_Event, IDisposable
    {
        /// <summary>
        /// Source of the connection point; set once by the constructor and afterwards only read, by
        /// Init.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add_ call, across all event kinds; null until the
        /// first add and again after the last helper is removed, which the remove_ methods check
        /// before scanning.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Doubles as the initialized flag: the add_ methods call Init while it is null, and a
        /// remove_ that takes out the final helper releases it and sets it back to null together
        /// with the list.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point and starts an empty helper list; called only from the add_
        /// methods while they hold the lock. If FindConnectionPoint throws, neither field is
        /// assigned, so the provider stays uninitialized and the next add_ tries again.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmpConnectionPoint = null;
            // IID of the outgoing event interface, the one the native component raises its events
            // through.
            Guid iid = typeof(_ISecureEraserEvents).GUID;

            m_ConnectionPointContainer.FindConnectionPoint(ref iid, out tmpConnectionPoint);
            m_ConnectionPoint = tmpConnectionPoint;
            // A fresh list is created on every Init, matching the remove_ path, which nulls the
            // list and the connection point together.
            m_aEventSinkHelpers = new ArrayList();
        }
        public void add_OnError(_ISecureEraserEvents_OnErrorEventHandler handler)
        {
            // Locks on the provider itself so that lazy initialization, Advise and the list update
            // happen as one step with respect to the other add_ and remove_ methods.
            System.Threading.Monitor.Enter(this);
            try
            {
                // The first subscription of any event kind, or the first after every helper was
                // removed, opens the connection point.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                // Each registration gets its own helper and its own Advise, so adding the same
                // handler twice yields two helpers with two cookies, and it must be removed twice.
                _ISecureEraserEvents_SinkHelper sinkHelper = new _ISecureEraserEvents_SinkHelper();
                int cookie;
                // Advise runs before the helper is stored: if it throws, nothing is added to the
                // list and the finally block still releases the lock.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie is what Unadvise needs later; the remove_ methods read it back from
                // the helper.
                sinkHelper.m_dwCookie = cookie;
                // Only this event's delegate field is set, which is how the remove_ methods tell
                // an OnError helper apart from helpers for other events in the shared list.
                sinkHelper.m_OnErrorDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                // Exit in finally keeps the lock from staying held when Init or Advise throws.
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_OnError(_ISecureEraserEvents_OnErrorEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list means nothing was added or everything was already removed; the call
                // then does nothing, as it also does when no helper matches.
                if (m_aEventSinkHelpers != null)
                {
                    // Count is taken before any removal; the loop breaks right after its single
                    // RemoveAt, so this bound is never used to index past the shortened list.
                    int nCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nCount; i++)
                    {
                        _ISecureEraserEvents_SinkHelper sinkHelper = (_ISecureEraserEvents_SinkHelper)m_aEventSinkHelpers[i];

                        // Delegate equality compares target and method, so a new delegate wrapping
                        // the same instance method still matches. Only the first match is removed.
                        if (sinkHelper.m_OnErrorDelegate != null && sinkHelper.m_OnErrorDelegate.Equals(handler) == true)
                        {
                            // The helper leaves the list before Unadvise runs, so if Unadvise
                            // throws, the helper stays out of the list.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // nCount is the size before removal, so 1 means the list is now empty.
                            // Example: with one OnError and one OnProgress helper, the first
                            // removal sees nCount 2 and keeps the point open; the second removal
                            // sees nCount 1 and releases it.
                            if (nCount == 1)
                            {
                                // Decrements the runtime callable wrapper's reference count for
                                // the connection point; nulling both fields then makes the next
                                // add_ call Init again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Same sequence as add_OnError, storing the handler in the helper's OnProgress slot
        /// instead.
        /// </summary>
        public void add_OnProgress(_ISecureEraserEvents_OnProgressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ISecureEraserEvents_SinkHelper sinkHelper = new _ISecureEraserEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnProgressDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_OnProgress(_ISecureEraserEvents_OnProgressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nCount; i++)
                    {
                        _ISecureEraserEvents_SinkHelper sinkHelper = (_ISecureEraserEvents_SinkHelper)m_aEventSinkHelpers[i];

                        // Scans the shared list but considers only helpers with an OnProgress
                        // delegate; helpers for other events are skipped by the null check.
                        if (sinkHelper.m_OnProgressDelegate != null && sinkHelper.m_OnProgressDelegate.Equals(handler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            // Whether the point is released depends on the count of helpers for
                            // all events, not only OnProgress ones.
                            if (nCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Lazily initializes like the other add_ methods, so subscribing only to this event is
        /// enough to open the connection point.
        /// </summary>
        public void add_OnAddItemFinished(_ISecureEraserEvents_OnAddItemFinishedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ISecureEraserEvents_SinkHelper sinkHelper = new _ISecureEraserEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnAddItemFinishedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_OnAddItemFinished(_ISecureEraserEvents_OnAddItemFinishedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nCount; i++)
                    {
                        _ISecureEraserEvents_SinkHelper sinkHelper = (_ISecureEraserEvents_SinkHelper)m_aEventSinkHelpers[i];

                        // Only a helper created by add_OnAddItemFinished has this delegate set, so
                        // only such helpers can match here.
                        if (sinkHelper.m_OnAddItemFinishedDelegate != null && sinkHelper.m_OnAddItemFinishedDelegate.Equals(handler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (nCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Subscribes the delete-finished handler with its own helper and cookie, independent of
        /// any add-finished subscription.
        /// </summary>
        public void add_OnDeleteItemFinished(_ISecureEraserEvents_OnDeleteItemFinishedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ISecureEraserEvents_SinkHelper sinkHelper = new _ISecureEraserEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnDeleteItemFinishedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// If the handler was never added, the loop ends without a match and the list and
        /// connection point are left untouched.
        /// </summary>
        public void remove_OnDeleteItemFinished(_ISecureEraserEvents_OnDeleteItemFinishedEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nCount; i++)
                    {
                        _ISecureEraserEvents_SinkHelper sinkHelper = (_ISecureEraserEvents_SinkHelper)m_aEventSinkHelpers[i];

                        if (sinkHelper.m_OnDeleteItemFinishedDelegate != null && sinkHelper.m_OnDeleteItemFinishedDelegate.Equals(handler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (nCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Every add_ shares m_aEventSinkHelpers, so the helper created here also counts toward
        /// keeping the connection point open for the other events.
        /// </summary>
        public void add_OnClearAll(_ISecureEraserEvents_OnClearAllEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ISecureEraserEvents_SinkHelper sinkHelper = new _ISecureEraserEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnClearAllDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes at most one OnClearAll registration per call, the earliest added among equal
        /// handlers.
        /// </summary>
        public void remove_OnClearAll(_ISecureEraserEvents_OnClearAllEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nCount; i++)
                    {
                        _ISecureEraserEvents_SinkHelper sinkHelper = (_ISecureEraserEvents_SinkHelper)m_aEventSinkHelpers[i];

                        if (sinkHelper.m_OnClearAllDelegate != null && sinkHelper.m_OnClearAllDelegate.Equals(handler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (nCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Registering a null handler still advises a helper, but no remove_ call can find it
        /// afterwards, since the scans skip helpers whose delegate is null.
        /// </summary>
        public void add_OnCleaningStart(_ISecureEraserEvents_OnCleaningStartEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ISecureEraserEvents_SinkHelper sinkHelper = new _ISecureEraserEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnCleaningStartDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_OnCleaningStart(_ISecureEraserEvents_OnCleaningStartEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nCount; i++)
                    {
                        _ISecureEraserEvents_SinkHelper sinkHelper = (_ISecureEraserEvents_SinkHelper)m_aEventSinkHelpers[i];

                        // Passing null as the handler never matches, because the scan requires a
                        // non-null stored delegate before calling Equals.
                        if (sinkHelper.m_OnCleaningStartDelegate != null && sinkHelper.m_OnCleaningStartDelegate.Equals(handler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (nCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Like the other add_ methods, it holds the lock across the COM Advise call, so a slow
        /// Advise delays every other subscription change on this provider.
        /// </summary>
        public void add_OnCleaningFinish(_ISecureEraserEvents_OnCleaningFinishEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ISecureEraserEvents_SinkHelper sinkHelper = new _ISecureEraserEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_OnCleaningFinishDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void remove_OnCleaningFinish(_ISecureEraserEvents_OnCleaningFinishEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int nCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < nCount; i++)
                    {
                        _ISecureEraserEvents_SinkHelper sinkHelper = (_ISecureEraserEvents_SinkHelper)m_aEventSinkHelpers[i];

                        if (sinkHelper.m_OnCleaningFinishDelegate != null && sinkHelper.m_OnCleaningFinishDelegate.Equals(handler) == true)
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);

                            if (nCount == 1)
                            {
                                // After this removal empties the list, the provider is back in its
                                // constructed state; only the container reference is kept.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Only stores the container; no COM call happens until the first add_. The cast throws
        /// InvalidCastException when the object does not implement IConnectionPointContainer.
        /// </summary>
        public _ISecureEraserEvents_EventProvider(Object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }
        public void Dispose()
        {
            // Invokes Finalize on this instance through reflection, since C# code cannot call it
            // directly; GC.SuppressFinalize then keeps the garbage collector from running the
            // finalizer again later.
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }
    #endregion
}
