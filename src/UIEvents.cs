using UnityEngine.UI;
/// <summary>
/// Simple little class used as an event-based system for UI events.
/// Views that wish to listen for certain events can add listeners to the static events on this class.
/// Button prefabs should be set to generate an event based on its actions.
/// </summary>
public static class UIEvents
{
    /// <summary>
    /// Defines the method signature for button events. This gives us additional flexibility
    /// in the future since we can add more data to each event type, like the lock status of the screen
    /// when the event was triggered.
    /// </summary>
    public delegate void ButtonEvent(Button b);

    /// <summary>
    /// This exit event is used each time a view clicks a button to close out of their current view.
    /// it is specifically used by buttons that do not have a cancel action associated with them.
    /// </summary>
    public static event ButtonEvent ClosedByCancel;
    /// <summary>
    /// Raises ClosedByCancel for button b; does nothing when no listener is attached, so calling it
    /// with none subscribed never throws.
    /// </summary>
    public static void TriggerClosedByCancel(Button b)
    {
        if (ClosedByCancel != null)
        {
            ClosedByCancel(b);
        }
    }
}
