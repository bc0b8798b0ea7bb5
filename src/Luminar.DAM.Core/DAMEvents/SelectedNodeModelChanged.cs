/*
 * Carries the selected catalog node; the tests pair it with the trash flag.
 */
using Prism.Events;
using Luminar.DAM.Core.Models.Nodes;

namespace Luminar.DAM.Core.DAMEvents
{
    public class SelectedNodeModelChanged : PubSubEvent<CatalogNodeModel>
    {
    }
}
