/*
 * Exposes a COM component's events as .NET events. CToolbarCleaner joins the default interface
 * IToolbarCleaner with the event interface, and its CoClass attribute lets C# code create
 * CToolbarCleanerClass by writing new CToolbarCleaner(). On first use, each add accessor of the
 * event provider finds the component's connection point for _IToolbarCleanerEvents. It then
 * advises a fresh sink helper holding that one delegate and keeps the sink in a list. Each remove
 * accessor finds the first sink holding an equal delegate, unadvises it by its cookie, and drops
 * the connection point when the last sink goes.
 */
namespace ToolbarCleaner
{
	using System;
	using System.Collections;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;

	/// <summary>
	/// Coclass interface: the component's default interface with its events.
	/// </summary>
	[ComImport]
	[Guid("AA5987BB-61F5-4E94-92DE-B6E2A9A761FF")]
	[CoClass(typeof(CToolbarCleanerClass))]
	public interface CToolbarCleaner : IToolbarCleaner, _IToolbarCleanerEvents_Event
	{
	}

	/// <summary>
	/// The events of _IToolbarCleanerEvents as .NET events, carried by _IToolbarCleanerEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_IToolbarCleanerEvents), typeof(_IToolbarCleanerEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _IToolbarCleanerEvents_Event
	{
		event _IToolbarCleanerEvents_OnErrorEventHandler OnError;
		event _IToolbarCleanerEvents_OnProgressEventHandler OnProgress;
		event _IToolbarCleanerEvents_OnItemChangedEventHandler OnItemChanged;
		event _IToolbarCleanerEvents_OnScaningStartEventHandler OnScaningStart;
		event _IToolbarCleanerEvents_OnScaningFinishEventHandler OnScaningFinish;
		event _IToolbarCleanerEvents_OnCleaningStartEventHandler OnCleaningStart;
		event _IToolbarCleanerEvents_OnCleaningFinishEventHandler OnCleaningFinish;
	}

	/// <summary>
	/// Advises one sink helper per handler on the component's connection point, and unadvises it
	/// when the handler is removed.
	/// </summary>
	internal sealed class _IToolbarCleanerEvents_EventProvider : _IToolbarCleanerEvents_Event
	{
		/// <summary>
		/// Taken by cast from the object passed to the constructor, so construction throws
		/// InvalidCastException if that object doesn't implement IConnectionPointContainer.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Sinks currently advised, one per added handler; null until the first Add, and null again
		/// after the last one is removed.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Found lazily on the first Add and reset to null together with the sink list, so the two
		/// fields are null or non-null together.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		public _IToolbarCleanerEvents_EventProvider(object pCPC)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)pCPC;
		}

		/// <summary>
		/// Runs under a lock on the provider, as Remove does, so the lazy lookup, the Advise and
		/// the list update happen as one step with respect to other adds and removes.
		/// </summary>
		private void Add(Action<_IToolbarCleanerEvents_SinkHelper> setDelegate)
		{
			lock (this)
			{
				if (m_ConnectionPoint == null)
				{
					Guid iid = typeof(_IToolbarCleanerEvents).GUID;
					// Looks the connection point up by the event interface's IID; the list is made
					// in the same step so it exists whenever the connection point does.
					m_ConnectionPointContainer.FindConnectionPoint(ref iid, out m_ConnectionPoint);
					m_aEventSinkHelpers = new ArrayList();
				}
				_IToolbarCleanerEvents_SinkHelper oSink = new _IToolbarCleanerEvents_SinkHelper();
				// Advise writes the returned cookie straight into the sink's field, which Remove
				// later passes to Unadvise; a handler added twice gets two sinks and two cookies.
				m_ConnectionPoint.Advise(oSink, out oSink.m_dwCookie);
				// Stores the handler in the delegate field belonging to its event, so each sink
				// serves one handler of one event.
				setDelegate(oSink);
				m_aEventSinkHelpers.Add(oSink);
			}
		}

		/// <summary>
		/// Does nothing if no sink has been added, or if no sink holds a delegate equal to the
		/// handler. Each event's predicate looks only at that event's delegate field, and only the
		/// first match is removed, so a handler added twice must be removed twice.
		/// </summary>
		private void Remove(Predicate<_IToolbarCleanerEvents_SinkHelper> holds)
		{
			lock (this)
			{
				if (m_aEventSinkHelpers == null) return;
				foreach (_IToolbarCleanerEvents_SinkHelper oSink in m_aEventSinkHelpers)
				{
					if (!holds(oSink)) continue;
					// The list is changed inside the foreach, but return always follows, so the
					// enumerator is never advanced after the change.
					m_aEventSinkHelpers.Remove(oSink);
					m_ConnectionPoint.Unadvise(oSink.m_dwCookie);
					// When the last sink goes, both fields are cleared, and the next Add looks up
					// the connection point again.
					if (m_aEventSinkHelpers.Count == 0)
					{
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					return;
				}
			}
		}

		public event _IToolbarCleanerEvents_OnErrorEventHandler OnError
		{
			add { Add(s => s.m_OnErrorDelegate = value); }
			remove { Remove(s => value.Equals(s.m_OnErrorDelegate)); }
		}

		public event _IToolbarCleanerEvents_OnProgressEventHandler OnProgress
		{
			add { Add(s => s.m_OnProgressDelegate = value); }
			remove { Remove(s => value.Equals(s.m_OnProgressDelegate)); }
		}

		public event _IToolbarCleanerEvents_OnItemChangedEventHandler OnItemChanged
		{
			add { Add(s => s.m_OnItemChangedDelegate = value); }
			remove { Remove(s => value.Equals(s.m_OnItemChangedDelegate)); }
		}

		public event _IToolbarCleanerEvents_OnScaningStartEventHandler OnScaningStart
		{
			add { Add(s => s.m_OnScaningStartDelegate = value); }
			remove { Remove(s => value.Equals(s.m_OnScaningStartDelegate)); }
		}

		public event _IToolbarCleanerEvents_OnScaningFinishEventHandler OnScaningFinish
		{
			add { Add(s => s.m_OnScaningFinishDelegate = value); }
			remove { Remove(s => value.Equals(s.m_OnScaningFinishDelegate)); }
		}

		public event _IToolbarCleanerEvents_OnCleaningStartEventHandler OnCleaningStart
		{
			add { Add(s => s.m_OnCleaningStartDelegate = value); }
			remove { Remove(s => value.Equals(s.m_OnCleaningStartDelegate)); }
		}

		public event _IToolbarCleanerEvents_OnCleaningFinishEventHandler OnCleaningFinish
		{
			add { Add(s => s.m_OnCleaningFinishDelegate = value); }
			remove { Remove(s => value.Equals(s.m_OnCleaningFinishDelegate)); }
		}
	}
}
