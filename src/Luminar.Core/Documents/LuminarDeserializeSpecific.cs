/*
 * Empty type passed through to the history undo and redo calls.
 */
namespace Luminar.Core.Documents
{
    public class LuminarDeserializeSpecific
    {
    }
}
