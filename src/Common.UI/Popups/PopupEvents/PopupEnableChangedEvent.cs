/*
 * Carries a popup control; Program publishes this event with null.
 */
using Prism.Events;
using Common.UI.Interfaces;

namespace Common.UI.Popups.PopupEvents
{
    public class PopupEnableChangedEvent : PubSubEvent<IEffectPopupControl>
    {
    }
}
