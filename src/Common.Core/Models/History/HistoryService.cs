/*
 * Declares async undo and redo for a given image document. ImageDocument holds one of these, and
 * App and Caller implement both.
 */
using System.Threading;
using System.Threading.Tasks;
using Luminar.Core.Documents;

namespace Common.Core.Models.History
{
    /// <summary>
    /// An image document's own history.
    /// </summary>
    public abstract class HistoryService
    {
        public abstract Task UndoAsync(ImageDocument document, LuminarDeserializeSpecific deserializeSpecific,
            CancellationToken cancellationToken);

        public abstract Task RedoAsync(ImageDocument document, LuminarDeserializeSpecific deserializeSpecific,
            CancellationToken cancellationToken);
    }
}
