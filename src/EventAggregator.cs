using System;

/// <summary>
/// Hands each slot event to its listeners, kept in a table indexed by event and sized by ESlotEvent.count.
/// </summary>
public static class EventAggregator
{
    static Action<EventMessage>[] listeners = new Action<EventMessage>[(int)ESlotEvent.count];

    public static void AddListener(ESlotEvent slotEvent, Action<EventMessage> listener)
    {
        listeners[(int)slotEvent] += listener;
    }

    public static void RemoveListener(ESlotEvent slotEvent, Action<EventMessage> listener)
    {
        listeners[(int)slotEvent] -= listener;
    }

    public static void CallEvent(ESlotEvent slotEvent, EventMessage message)
    {
        Action<EventMessage> call = listeners[(int)slotEvent];
        if (call != null)
        {
            call(message);
        }
    }
}
