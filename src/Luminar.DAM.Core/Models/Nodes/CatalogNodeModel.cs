/*
 * Empty node type; the tests use only its arrival on SelectedNodeModelChanged.
 */
namespace Luminar.DAM.Core.Models.Nodes
{
    public class CatalogNodeModel
    {
    }
}
