namespace SystemJunkCleaner
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    internal sealed partial class _IJunkFileEvents_EventProvider : 
        _IJunkFileEvents_Event, IDisposable
    {
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per subscription, across all events. It is null until the first
        /// add and again after the last remove.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Shared by every event and obtained from the container on demand.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Initialize variables and ArrayList.
        /// </summary>
        private void Init()
{
// Cleared first so that a failed lookup leaves it null, and the next add calls Init again.
m_ConnectionPoint = null;

    System.Runtime.InteropServices.ComTypes.IConnectionPoint pCPOut = null;
    // The outgoing event interface whose connection point is requested: the one the sink helper
    // implements.
    System.Guid iid = typeof(_IJunkFileEvents).GUID;
    // If the lookup fails it throws out of Init before the list is created, so no sink gets
    // recorded.
    m_ConnectionPointContainer.FindConnectionPoint(ref iid, out pCPOut);

    m_ConnectionPoint = pCPOut;
m_aEventSinkHelpers = new System.Collections.ArrayList();
    
        }
        
        /// <summary>
        /// Adds a delegate to the list of clients wishing to handle the event.
        /// </summary>
        public void add_OnError(_IJunkFileEvents_OnErrorEventHandler handler)
{

    _IJunkFileEvents_SinkHelper oSink;
    int pwdCookie = 0;
    
    // Add and remove lock the same object, so the list and the connection point change together.
    System.Threading.Monitor.Enter(this);
    try 
    {
        // The connection point is looked up on the first subscription, and again after the last
        // one was removed.
        if (m_ConnectionPoint == null)
         Init();

        // Create sink helper
        oSink = new _IJunkFileEvents_SinkHelper();
        // Start the flow of events from the COM connectionpoint to our delegate through the sink helper class
        m_ConnectionPoint.Advise(oSink, out pwdCookie);

        // Every subscription gets its own sink and its own Advise cookie, even when the handler is
        // the same. The cookie is kept so remove can Unadvise just this sink.
        oSink.m_dwCookie = pwdCookie;

        // Manually marshal the event into the sink helper.
        oSink.m_OnErrorDelegate = handler;

        // The sink is recorded only after Advise succeeded. If Advise throws, the sink stays out
        // of the list and the finally block still releases the lock.
        m_aEventSinkHelpers.Add(oSink);
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}
        
        /// <summary>
        /// Removes a delegate from the list of clients wishing to handle the event.
        /// </summary>
        public void remove_OnError(_IJunkFileEvents_OnErrorEventHandler handler)
{

// A null list means nothing is subscribed, so there is nothing to remove.
if (m_aEventSinkHelpers != null)
{
    System.Threading.Monitor.Enter(this);
    try {
        // Checked again under the lock: another remove may have emptied the list since the
        // check above.
        int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;

        for (int i = 0; i < count; i++)
        {
            _IJunkFileEvents_SinkHelper oSink = (_IJunkFileEvents_SinkHelper) m_aEventSinkHelpers[i];
            // Only this event's field is compared. Sinks made for other events hold null here and
            // are skipped. Equals matches a delegate with the same target and method.
            if((oSink.m_OnErrorDelegate != null) && (oSink.m_OnErrorDelegate.Equals (handler)))
            {
                // Remove the sink helper from the ArrayList when the last delegate is removed.
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                // count was read before RemoveAt, so a value of 1 means the list has just become
                // empty. Only then is the connection point released.
                if (count == 1)
                {
                    // Drops the runtime wrapper's reference to the native connection point.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    // Both fields are cleared together. The next add sees a null connection point,
                    // runs Init again and gets a fresh list, while removes in the meantime return
                    // at once.
                    m_aEventSinkHelpers = null;
                 }
                // Stop after the first match, because RemoveAt shifted the later items and count
                // is now stale. Each call removes one subscription, so a handler added twice needs
                // two removes.
                break;
            }
        }
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}

        }
        
        /// <summary>
        /// Adds a delegate to the list of clients wishing to handle the event.
        /// </summary>
        public void add_OnScanStart(_IJunkFileEvents_OnScanStartEventHandler handler)
{

    _IJunkFileEvents_SinkHelper oSink;
    int pwdCookie = 0;
    
    System.Threading.Monitor.Enter(this);
    try 
    {
        // Same steps as add_OnError, with the handler kept in the sink's OnScanStart field.
        if (m_ConnectionPoint == null)
         Init();

        // Create sink helper
        oSink = new _IJunkFileEvents_SinkHelper();
        // Start the flow of events from the COM connectionpoint to our delegate through the sink helper class
        m_ConnectionPoint.Advise(oSink, out pwdCookie);

        oSink.m_dwCookie = pwdCookie;

        // Manually marshal the event into the sink helper.
        oSink.m_OnScanStartDelegate = handler;

        m_aEventSinkHelpers.Add(oSink);
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}
        
        /// <summary>
        /// Removes a delegate from the list of clients wishing to handle the event.
        /// </summary>
        public void remove_OnScanStart(_IJunkFileEvents_OnScanStartEventHandler handler)
{

if (m_aEventSinkHelpers != null)
{
    System.Threading.Monitor.Enter(this);
    try {
        int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;

        for (int i = 0; i < count; i++)
        {
            _IJunkFileEvents_SinkHelper oSink = (_IJunkFileEvents_SinkHelper) m_aEventSinkHelpers[i];
            // Matches only sinks made by add_OnScanStart; the rest follows remove_OnError.
            if((oSink.m_OnScanStartDelegate != null) && (oSink.m_OnScanStartDelegate.Equals (handler)))
            {
                // Remove the sink helper from the ArrayList when the last delegate is removed.
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                if (count == 1)
                {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                 }
                break;
            }
        }
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}

        }
        
        /// <summary>
        /// Adds a delegate to the list of clients wishing to handle the event.
        /// </summary>
        public void add_OnScaningItemChanged(_IJunkFileEvents_OnScaningItemChangedEventHandler handler)
{

    _IJunkFileEvents_SinkHelper oSink;
    int pwdCookie = 0;
    
    System.Threading.Monitor.Enter(this);
    try 
    {
        // Same steps as add_OnError, with the handler kept in the sink's OnScaningItemChanged
        // field.
        if (m_ConnectionPoint == null)
         Init();

        // Create sink helper
        oSink = new _IJunkFileEvents_SinkHelper();
        // Start the flow of events from the COM connectionpoint to our delegate through the sink helper class
        m_ConnectionPoint.Advise(oSink, out pwdCookie);

        oSink.m_dwCookie = pwdCookie;

        // Manually marshal the event into the sink helper.
        oSink.m_OnScaningItemChangedDelegate = handler;

        m_aEventSinkHelpers.Add(oSink);
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}
        
        /// <summary>
        /// Removes a delegate from the list of clients wishing to handle the event.
        /// </summary>
        public void remove_OnScaningItemChanged(_IJunkFileEvents_OnScaningItemChangedEventHandler handler)
{

if (m_aEventSinkHelpers != null)
{
    System.Threading.Monitor.Enter(this);
    try {
        int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;

        for (int i = 0; i < count; i++)
        {
            _IJunkFileEvents_SinkHelper oSink = (_IJunkFileEvents_SinkHelper) m_aEventSinkHelpers[i];
            // Matches only sinks made by add_OnScaningItemChanged; the rest follows
            // remove_OnError.
            if((oSink.m_OnScaningItemChangedDelegate != null) && (oSink.m_OnScaningItemChangedDelegate.Equals (handler)))
            {
                // Remove the sink helper from the ArrayList when the last delegate is removed.
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                if (count == 1)
                {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                 }
                break;
            }
        }
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}

        }
        
        /// <summary>
        /// Adds a delegate to the list of clients wishing to handle the event.
        /// </summary>
        public void add_OnScanFinish(_IJunkFileEvents_OnScanFinishEventHandler handler)
{

    _IJunkFileEvents_SinkHelper oSink;
    int pwdCookie = 0;
    
    System.Threading.Monitor.Enter(this);
    try 
    {
        // Same steps as add_OnError, with the handler kept in the sink's OnScanFinish field.
        if (m_ConnectionPoint == null)
         Init();

        // Create sink helper
        oSink = new _IJunkFileEvents_SinkHelper();
        // Start the flow of events from the COM connectionpoint to our delegate through the sink helper class
        m_ConnectionPoint.Advise(oSink, out pwdCookie);

        oSink.m_dwCookie = pwdCookie;

        // Manually marshal the event into the sink helper.
        oSink.m_OnScanFinishDelegate = handler;

        m_aEventSinkHelpers.Add(oSink);
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}
        
        /// <summary>
        /// Removes a delegate from the list of clients wishing to handle the event.
        /// </summary>
        public void remove_OnScanFinish(_IJunkFileEvents_OnScanFinishEventHandler handler)
{

if (m_aEventSinkHelpers != null)
{
    System.Threading.Monitor.Enter(this);
    try {
        int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;

        for (int i = 0; i < count; i++)
        {
            _IJunkFileEvents_SinkHelper oSink = (_IJunkFileEvents_SinkHelper) m_aEventSinkHelpers[i];
            // Matches only sinks made by add_OnScanFinish; the rest follows remove_OnError.
            if((oSink.m_OnScanFinishDelegate != null) && (oSink.m_OnScanFinishDelegate.Equals (handler)))
            {
                // Remove the sink helper from the ArrayList when the last delegate is removed.
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                if (count == 1)
                {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                 }
                break;
            }
        }
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}

        }
        
        /// <summary>
        /// Adds a delegate to the list of clients wishing to handle the event.
        /// </summary>
        public void add_OnScanProgress(_IJunkFileEvents_OnScanProgressEventHandler handler)
{

    _IJunkFileEvents_SinkHelper oSink;
    int pwdCookie = 0;
    
    System.Threading.Monitor.Enter(this);
    try 
    {
        // Same steps as add_OnError, with the handler kept in the sink's OnScanProgress field.
        if (m_ConnectionPoint == null)
         Init();

        // Create sink helper
        oSink = new _IJunkFileEvents_SinkHelper();
        // Start the flow of events from the COM connectionpoint to our delegate through the sink helper class
        m_ConnectionPoint.Advise(oSink, out pwdCookie);

        oSink.m_dwCookie = pwdCookie;

        // Manually marshal the event into the sink helper.
        oSink.m_OnScanProgressDelegate = handler;

        m_aEventSinkHelpers.Add(oSink);
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}
        
        /// <summary>
        /// Removes a delegate from the list of clients wishing to handle the event.
        /// </summary>
        public void remove_OnScanProgress(_IJunkFileEvents_OnScanProgressEventHandler handler)
{

if (m_aEventSinkHelpers != null)
{
    System.Threading.Monitor.Enter(this);
    try {
        int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;

        for (int i = 0; i < count; i++)
        {
            _IJunkFileEvents_SinkHelper oSink = (_IJunkFileEvents_SinkHelper) m_aEventSinkHelpers[i];
            // Matches only sinks made by add_OnScanProgress; the rest follows remove_OnError.
            if((oSink.m_OnScanProgressDelegate != null) && (oSink.m_OnScanProgressDelegate.Equals (handler)))
            {
                // Remove the sink helper from the ArrayList when the last delegate is removed.
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                if (count == 1)
                {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                 }
                break;
            }
        }
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}

        }
        
        /// <summary>
        /// Adds a delegate to the list of clients wishing to handle the event.
        /// </summary>
        public void add_OnCleanStart(_IJunkFileEvents_OnCleanStartEventHandler handler)
{

    _IJunkFileEvents_SinkHelper oSink;
    int pwdCookie = 0;
    
    System.Threading.Monitor.Enter(this);
    try 
    {
        // Same steps as add_OnError, with the handler kept in the sink's OnCleanStart field.
        if (m_ConnectionPoint == null)
         Init();

        // Create sink helper
        oSink = new _IJunkFileEvents_SinkHelper();
        // Start the flow of events from the COM connectionpoint to our delegate through the sink helper class
        m_ConnectionPoint.Advise(oSink, out pwdCookie);

        oSink.m_dwCookie = pwdCookie;

        // Manually marshal the event into the sink helper.
        oSink.m_OnCleanStartDelegate = handler;

        m_aEventSinkHelpers.Add(oSink);
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}
        
        /// <summary>
        /// Removes a delegate from the list of clients wishing to handle the event.
        /// </summary>
        public void remove_OnCleanStart(_IJunkFileEvents_OnCleanStartEventHandler handler)
{

if (m_aEventSinkHelpers != null)
{
    System.Threading.Monitor.Enter(this);
    try {
        int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;

        for (int i = 0; i < count; i++)
        {
            _IJunkFileEvents_SinkHelper oSink = (_IJunkFileEvents_SinkHelper) m_aEventSinkHelpers[i];
            // Matches only sinks made by add_OnCleanStart; the rest follows remove_OnError.
            if((oSink.m_OnCleanStartDelegate != null) && (oSink.m_OnCleanStartDelegate.Equals (handler)))
            {
                // Remove the sink helper from the ArrayList when the last delegate is removed.
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                if (count == 1)
                {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                 }
                break;
            }
        }
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}

        }
        
        /// <summary>
        /// Adds a delegate to the list of clients wishing to handle the event.
        /// </summary>
        public void add_OnCleaningItemChanged(_IJunkFileEvents_OnCleaningItemChangedEventHandler handler)
{

    _IJunkFileEvents_SinkHelper oSink;
    int pwdCookie = 0;
    
    System.Threading.Monitor.Enter(this);
    try 
    {
        // Same steps as add_OnError, with the handler kept in the sink's OnCleaningItemChanged
        // field.
        if (m_ConnectionPoint == null)
         Init();

        // Create sink helper
        oSink = new _IJunkFileEvents_SinkHelper();
        // Start the flow of events from the COM connectionpoint to our delegate through the sink helper class
        m_ConnectionPoint.Advise(oSink, out pwdCookie);

        oSink.m_dwCookie = pwdCookie;

        // Manually marshal the event into the sink helper.
        oSink.m_OnCleaningItemChangedDelegate = handler;

        m_aEventSinkHelpers.Add(oSink);
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}
        
        /// <summary>
        /// Removes a delegate from the list of clients wishing to handle the event.
        /// </summary>
        public void remove_OnCleaningItemChanged(_IJunkFileEvents_OnCleaningItemChangedEventHandler handler)
{

if (m_aEventSinkHelpers != null)
{
    System.Threading.Monitor.Enter(this);
    try {
        int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;

        for (int i = 0; i < count; i++)
        {
            _IJunkFileEvents_SinkHelper oSink = (_IJunkFileEvents_SinkHelper) m_aEventSinkHelpers[i];
            // Matches only sinks made by add_OnCleaningItemChanged; the rest follows
            // remove_OnError.
            if((oSink.m_OnCleaningItemChangedDelegate != null) && (oSink.m_OnCleaningItemChangedDelegate.Equals (handler)))
            {
                // Remove the sink helper from the ArrayList when the last delegate is removed.
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                if (count == 1)
                {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                 }
                break;
            }
        }
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}

        }
        
        /// <summary>
        /// Adds a delegate to the list of clients wishing to handle the event.
        /// </summary>
        public void add_OnCleanFinish(_IJunkFileEvents_OnCleanFinishEventHandler handler)
{

    _IJunkFileEvents_SinkHelper oSink;
    int pwdCookie = 0;
    
    System.Threading.Monitor.Enter(this);
    try 
    {
        // Same steps as add_OnError, with the handler kept in the sink's OnCleanFinish field.
        if (m_ConnectionPoint == null)
         Init();

        // Create sink helper
        oSink = new _IJunkFileEvents_SinkHelper();
        // Start the flow of events from the COM connectionpoint to our delegate through the sink helper class
        m_ConnectionPoint.Advise(oSink, out pwdCookie);

        oSink.m_dwCookie = pwdCookie;

        // Manually marshal the event into the sink helper.
        oSink.m_OnCleanFinishDelegate = handler;

        m_aEventSinkHelpers.Add(oSink);
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}
        
        /// <summary>
        /// Removes a delegate from the list of clients wishing to handle the event.
        /// </summary>
        public void remove_OnCleanFinish(_IJunkFileEvents_OnCleanFinishEventHandler handler)
{

if (m_aEventSinkHelpers != null)
{
    System.Threading.Monitor.Enter(this);
    try {
        int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;

        for (int i = 0; i < count; i++)
        {
            _IJunkFileEvents_SinkHelper oSink = (_IJunkFileEvents_SinkHelper) m_aEventSinkHelpers[i];
            // Matches only sinks made by add_OnCleanFinish; the rest follows remove_OnError.
            if((oSink.m_OnCleanFinishDelegate != null) && (oSink.m_OnCleanFinishDelegate.Equals (handler)))
            {
                // Remove the sink helper from the ArrayList when the last delegate is removed.
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                if (count == 1)
                {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                 }
                break;
            }
        }
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}

        }
        
        /// <summary>
        /// Adds a delegate to the list of clients wishing to handle the event.
        /// </summary>
        public void add_OnCleanProgress(_IJunkFileEvents_OnCleanProgressEventHandler handler)
{

    _IJunkFileEvents_SinkHelper oSink;
    int pwdCookie = 0;
    
    System.Threading.Monitor.Enter(this);
    try 
    {
        // Same steps as add_OnError, with the handler kept in the sink's OnCleanProgress field.
        if (m_ConnectionPoint == null)
         Init();

        // Create sink helper
        oSink = new _IJunkFileEvents_SinkHelper();
        // Start the flow of events from the COM connectionpoint to our delegate through the sink helper class
        m_ConnectionPoint.Advise(oSink, out pwdCookie);

        oSink.m_dwCookie = pwdCookie;

        // Manually marshal the event into the sink helper.
        oSink.m_OnCleanProgressDelegate = handler;

        m_aEventSinkHelpers.Add(oSink);
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}
        
        /// <summary>
        /// Removes a delegate from the list of clients wishing to handle the event.
        /// </summary>
        public void remove_OnCleanProgress(_IJunkFileEvents_OnCleanProgressEventHandler handler)
{

if (m_aEventSinkHelpers != null)
{
    System.Threading.Monitor.Enter(this);
    try {
        int count = m_aEventSinkHelpers == null ? 0 : m_aEventSinkHelpers.Count;

        for (int i = 0; i < count; i++)
        {
            _IJunkFileEvents_SinkHelper oSink = (_IJunkFileEvents_SinkHelper) m_aEventSinkHelpers[i];
            // Matches only sinks made by add_OnCleanProgress; the rest follows remove_OnError.
            if((oSink.m_OnCleanProgressDelegate != null) && (oSink.m_OnCleanProgressDelegate.Equals (handler)))
            {
                // Remove the sink helper from the ArrayList when the last delegate is removed.
                m_aEventSinkHelpers.RemoveAt(i);
                m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
                if (count == 1)
                {
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                 }
                break;
            }
        }
    }
    finally 
    {
        System.Threading.Monitor.Exit(this);
    }
}

        }
        
        /// <summary>
        /// The object must implement IConnectionPointContainer, or the cast throws
        /// InvalidCastException. No connection is made here; that waits for the first add.
        /// </summary>
        public _IJunkFileEvents_EventProvider(object pCPC)
{
    m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pCPC;
}
        
        public void Dispose()
        {
            this.Finalize();
            // Suppressed after the explicit cleanup so the finalizer does not run again when the
            // object is collected.
            System.GC.SuppressFinalize(this);
        }
    }
}
