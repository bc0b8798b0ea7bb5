/*
 * Carries the image attributes panel's visibility, as published by Program's toggle command.
 */
using Prism.Events;

namespace Common.Infrastructure.Events.PanelsVisibility
{
    public class ImageAttributesPanelVisibilityChanged : PubSubEvent<bool>
    {
    }
}
