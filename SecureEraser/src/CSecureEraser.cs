/*
 * Declares the secure eraser's COM coclass interface and its .NET event interface, and implements
 * those events on _ISecureEraserEvents_EventProvider. CSecureEraser joins ISecureEraser with
 * _ISecureEraserEvents_Event, and ComEventInterface names the provider that carries the events.
 * Each event accessor in the provider hands the delegate unchanged to the add_ or remove_ method
 * of the same name in the same class, where the connection work happens.
 */
namespace SecureEraser {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface: the component's default interface with its events.
    /// </summary>
    [ComImport()]
    [Guid("AA5987BB-61F5-4E94-92DE-B6E2A9A761AA")]
    [CoClass(typeof(CSecureEraserClass))]
    public interface CSecureEraser : ISecureEraser, _ISecureEraserEvents_Event {
    }

    /// <summary>
    /// The events of _ISecureEraserEvents as .NET events, carried by
    /// _ISecureEraserEvents_EventProvider.
    /// </summary>
    [ComEventInterface(typeof(_ISecureEraserEvents), typeof(_ISecureEraserEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _ISecureEraserEvents_Event {
        /// <summary>
        /// Handlers added through a CSecureEraser reference reach the provider through these seven
        /// declarations.
        /// </summary>
        event _ISecureEraserEvents_OnErrorEventHandler OnError;
        event _ISecureEraserEvents_OnProgressEventHandler OnProgress;
        event _ISecureEraserEvents_OnAddItemFinishedEventHandler OnAddItemFinished;
        event _ISecureEraserEvents_OnDeleteItemFinishedEventHandler OnDeleteItemFinished;
        event _ISecureEraserEvents_OnClearAllEventHandler OnClearAll;
        event _ISecureEraserEvents_OnCleaningStartEventHandler OnCleaningStart;
        event _ISecureEraserEvents_OnCleaningFinishEventHandler OnCleaningFinish;
    }

    /// <summary>
    /// The other part of the provider: the events of _ISecureEraserEvents_Event over its add_ and
    /// remove_ methods.
    /// </summary>
    internal sealed partial class _ISecureEraserEvents_EventProvider {

        /// <summary>
        /// The implementation is explicit, so these events are reachable only through an
        /// _ISecureEraserEvents_Event reference such as CSecureEraser. Code holding the provider by
        /// its own class type sees only the add_ and remove_ methods.
        /// </summary>
        event _ISecureEraserEvents_OnErrorEventHandler _ISecureEraserEvents_Event.OnError {
            // Both accessors pass the delegate through unchanged, so matching a handler for
            // removal is left entirely to remove_OnError.
            add { add_OnError(value); }
            remove { remove_OnError(value); }
        }

        event _ISecureEraserEvents_OnProgressEventHandler _ISecureEraserEvents_Event.OnProgress {
            add { add_OnProgress(value); }
            remove { remove_OnProgress(value); }
        }

        event _ISecureEraserEvents_OnAddItemFinishedEventHandler _ISecureEraserEvents_Event.OnAddItemFinished {
            add { add_OnAddItemFinished(value); }
            remove { remove_OnAddItemFinished(value); }
        }

        event _ISecureEraserEvents_OnDeleteItemFinishedEventHandler _ISecureEraserEvents_Event.OnDeleteItemFinished {
            add { add_OnDeleteItemFinished(value); }
            remove { remove_OnDeleteItemFinished(value); }
        }

        event _ISecureEraserEvents_OnClearAllEventHandler _ISecureEraserEvents_Event.OnClearAll {
            add { add_OnClearAll(value); }
            remove { remove_OnClearAll(value); }
        }

        event _ISecureEraserEvents_OnCleaningStartEventHandler _ISecureEraserEvents_Event.OnCleaningStart {
            add { add_OnCleaningStart(value); }
            remove { remove_OnCleaningStart(value); }
        }

        event _ISecureEraserEvents_OnCleaningFinishEventHandler _ISecureEraserEvents_Event.OnCleaningFinish {
            add { add_OnCleaningFinish(value); }
            remove { remove_OnCleaningFinish(value); }
        }
    }
}
