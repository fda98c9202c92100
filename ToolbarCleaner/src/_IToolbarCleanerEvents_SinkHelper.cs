/*
 * Receives event calls from the COM object through _IToolbarCleanerEvents and forwards each one,
 * arguments unchanged, to the matching delegate field. Seven public delegate fields hold the
 * handlers, and callers fill them after construction. Any call whose field is null is dropped
 * silently. ClassInterfaceType.None means COM sees only the implemented event interface, not a
 * generated class interface. m_dwCookie is only set to zero here and is never read by this class.
 */
using System.Runtime.InteropServices;

namespace ToolbarCleaner
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed class _IToolbarCleanerEvents_SinkHelper : _IToolbarCleanerEvents
	{
		/// <summary>
		/// Every handler field is public and can be replaced at any time; the event methods read
		/// the field at call time, so a later assignment takes effect for the next event.
		/// </summary>
		public _IToolbarCleanerEvents_OnErrorEventHandler m_OnErrorDelegate; 

		public _IToolbarCleanerEvents_OnProgressEventHandler m_OnProgressDelegate;

		public _IToolbarCleanerEvents_OnItemChangedEventHandler m_OnItemChangedDelegate;

		public _IToolbarCleanerEvents_OnScaningStartEventHandler m_OnScaningStartDelegate;

		public _IToolbarCleanerEvents_OnScaningFinishEventHandler m_OnScaningFinishDelegate;

		public _IToolbarCleanerEvents_OnCleaningStartEventHandler m_OnCleaningStartDelegate;

		public _IToolbarCleanerEvents_OnCleaningFinishEventHandler m_OnCleaningFinishDelegate;

		public int m_dwCookie;

		public void OnError(int error)
		{
			if (m_OnErrorDelegate != null)
			{
				m_OnErrorDelegate(error);
				return;
			}
		}

		public void OnProgress(string itemName, int progress)
		{
			if (m_OnProgressDelegate != null)
			{
				m_OnProgressDelegate(itemName, progress);
				return;
			}
		}

		public void OnItemChanged(uint index)
		{
			if (m_OnItemChangedDelegate != null)
			{
				m_OnItemChangedDelegate(index);
				return;
			}
		}

		public void OnScaningStart()
		{
			if (m_OnScaningStartDelegate != null)
			{
				m_OnScaningStartDelegate();
				return;
			}
		}

		public void OnScaningFinish(bool abort)
		{
			if (m_OnScaningFinishDelegate != null)
			{
				m_OnScaningFinishDelegate(abort);
				return;
			}
		}

		public void OnCleaningStart()
		{
			if (m_OnCleaningStartDelegate != null)
			{
				m_OnCleaningStartDelegate();
				return;
			}
		}

		public void OnCleaningFinish(bool abort)
		{
			if (m_OnCleaningFinishDelegate != null)
			{
				m_OnCleaningFinishDelegate(abort);
				return;
			}
		}

		/// <summary>
		/// The constructor is internal, so only code in this assembly creates sinks; each sink
		/// starts with no handlers and a zero cookie.
		/// </summary>
		internal _IToolbarCleanerEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_OnErrorDelegate = null;
			m_OnProgressDelegate = null;
			m_OnItemChangedDelegate = null;
			m_OnScaningStartDelegate = null;
			m_OnScaningFinishDelegate = null;
			m_OnCleaningStartDelegate = null;
			m_OnCleaningFinishDelegate = null;
		}
	}
}
