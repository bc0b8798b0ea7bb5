/*
 * Carries the newly selected image, whose model may be null.
 */
using Prism.Events;
using Luminar.DAM.Core.EventArgs;

namespace Luminar.DAM.Core.DAMEvents
{
    public class SelectedImageModelChanged : PubSubEvent<SelectedImageChangedParameters>
    {
    }
}
